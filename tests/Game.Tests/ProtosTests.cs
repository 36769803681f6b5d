/*
 * Round-trips protobuf messages from the Protos namespace through GameSerializer. Write serializes
 * a message into a MemoryStream and returns its bytes, and Read turns bytes back into the
 * requested type. The tests cover repeated nested messages, enums, an enum value the read rejects,
 * an unknown field that is kept and written again, and the values read when fields are absent.
 */
using System.IO;
using Protos;
using Xunit;

public class ProtosTests
{
	// Written and read the way the *Rpc classes do it.
	static byte[] Write(object message)
	{
		MemoryStream stream = new MemoryStream();
		new GameSerializer().Serialize(stream, message);
		return stream.ToArray();
	}

	static T Read<T>(byte[] bytes)
	{
		// Passing null as the existing value makes the deserializer create a new instance of T
		// instead of merging into one.
		return (T)new GameSerializer().Deserialize(new MemoryStream(bytes), null, typeof(T));
	}

	[Fact]
	public void RequestWithRepeatedNestedSlotsRoundTrips()
	{
		FortifyUnitRequest request = new FortifyUnitRequest { ParentUnitId = "p1" };
		request.Slot.Add(new FortifySlotInput { Index = 1, UnitId = "u1" });
		// Slots are added in index order, and the asserts below expect that same order after the
		// round trip.
		request.Slot.Add(new FortifySlotInput { Index = 2, UnitId = "u2" });

		FortifyUnitRequest back = Read<FortifyUnitRequest>(Write(request));

		Assert.Equal("p1", back.ParentUnitId);
		Assert.Equal(new[] { 1, 2 }, back.Slot.ConvertAll(s => s.Index));
		Assert.Equal(new[] { "u1", "u2" }, back.Slot.ConvertAll(s => s.UnitId));
	}

	[Fact]
	public void ReplyWithNestedGuildMembersAndEnumsRoundTrips()
	{
		GuildData guild = new GuildData { Id = "g1", Name = "Wolves", Status = Protos.GuildStatus.CLOSED, MaxMembers = 30 };
		guild.Members.Add(new GuildMember { Id = "m1", Name = "Ann", Rank = Protos.GuildRank.LEADER, PlayerLevel = 12 });
		GuildInfoResponse reply = new GuildInfoResponse { ResponseCode = Protos.GuildResponseCode.GUILDFULL, GuildData = guild };

		GuildInfoResponse back = Read<GuildInfoResponse>(Write(reply));

		Assert.Equal(Protos.GuildResponseCode.GUILDFULL, back.ResponseCode);
		Assert.Equal("Wolves", back.GuildData.Name);
		Assert.Equal(Protos.GuildStatus.CLOSED, back.GuildData.Status);
		Assert.Equal(30, back.GuildData.MaxMembers);
		GuildMember member = Assert.Single(back.GuildData.Members);
		Assert.Equal(Protos.GuildRank.LEADER, member.Rank);
		Assert.Equal(12, member.PlayerLevel);
	}

	// A lost battle is the value left off the wire, so it must come back as a loss.
	[Theory]
	[InlineData(Outcome.WIN)]
	[InlineData(Outcome.LOSS)]
	public void BattleRecordKeepsItsOutcome(Outcome outcome)
	{
		Assert.Equal(outcome, Read<BattleRecord>(Write(new BattleRecord { Outcome = outcome })).Outcome);
	}

	[Fact]
	public void EnumValueWithNoMemberStopsTheRead()
	{
		// field 1 (response code), varint 99
		byte[] bytes = { 0x08, 99 };
		// The read throws rather than keeping an out-of-range value in ResponseCode.
		Assert.Throws<ProtoBuf.ProtoException>(() => Read<GuildInfoResponse>(bytes));
	}

	[Fact]
	public void UnknownFieldSurvivesReadAndWrite()
	{
		// field 1 guild id "g1", then field 9 varint 7, which JoinGuildRequest does not know
		byte[] bytes = { 0x0A, 2, (byte)'g', (byte)'1', 0x48, 7 };

		// The tag 0x48 is field 9 shifted left by three, OR wire type 0: 9 * 8 + 0 = 72 = 0x48.
		JoinGuildRequest request = Read<JoinGuildRequest>(bytes);

		Assert.Equal("g1", request.GuildId);
		// The re-written bytes match exactly, so the unknown field is kept and written after the
		// known field.
		Assert.Equal(bytes, Write(request));
	}

	[Fact]
	public void AbsentOptionalFieldsReadAsTheirDefaults()
	{
		// An empty message has no fields at all, so every value below comes from the type's
		// declared defaults.
		InterstitialMessage message = Read<InterstitialMessage>(new byte[0]);

		// The expected value is 1, not 0, so MaxViewCount has a declared default of 1.
		Assert.Equal(1, message.MaxViewCount);
		Assert.Equal(InterstitialLinkTyped.MAINSCREEN, message.LinkTyped);
		Assert.Equal("", message.TitleKey);
	}
}
