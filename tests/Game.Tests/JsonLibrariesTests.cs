using System.Collections.Generic;
using Facebook.MiniJSON;
using Xunit;

public class JsonLibrariesTests
{
	// A director-like answer: an object holding an array of objects, numbers, a boolean and null.
	private const string NestedDocument = "{\"hwId\":42,\"ratio\":0.5,\"ok\":true,\"none\":null,\"serverData\":[{\"key\":\"synergy.user\",\"value\":\"http://127.0.0.1:8080\"},[1,2.25]]}";

	// The game's own SimpleJSON.JSON.Parse reads Synergy answers; the nodes write back as JSON.
	[Fact]
	public void SimpleJsonParsesAndWritesBackANestedDocument()
	{
		SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(NestedDocument);

		Assert.Equal(42, node["hwId"].AsInt);
		Assert.Equal("http://127.0.0.1:8080", node["serverData"].AsArray[0]["value"].Value);
		Assert.Null(node["deviceId"].Value);
		Assert.Equal(NestedDocument, node.ToString());
	}

	// Facebook answers are read with MiniJSON as dictionaries, lists, longs and doubles.
	[Fact]
	public void MiniJsonParsesAndWritesBackANestedDocument()
	{
		var document = (Dictionary<string, object>)Json.Deserialize(NestedDocument);

		Assert.Equal(42L, document["hwId"]);
		Assert.Equal(0.5, document["ratio"]);
		var serverData = (List<object>)document["serverData"];
		Assert.Equal("synergy.user", ((Dictionary<string, object>)serverData[0])["key"]);
		Assert.Equal(new List<object> { 1L, 2.25 }, serverData[1]);
		Assert.Equal(NestedDocument, Json.Serialize(document));
	}
}
