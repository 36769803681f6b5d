/*
 * Wraps a SimpleJSON node behind typed Put and Get calls, so callers such as the log-event cache
 * can build and read JSON without using SimpleJSON directly. Every constructor leaves a node set.
 * Text that fails to parse becomes an empty object, so callers get no exception.
 */
using System;
using Facebook.MiniJSON;
using SimpleJSON;
using UnityEngine;

public class JSONObject : ILoggable
{

    private JSONNode node;

    public JSONObject()
    {
        node = new JSONClass();
    }

    /// <summary>
    /// Shares the other wrapper's node rather than copying it, so a Put through either wrapper
    /// shows in both.
    /// </summary>
    public JSONObject(JSONObject obj)
    {
        node = obj.node;
    }

    public JSONObject(JSONNode node)
    {
        this.node = node;
    }

    public JSONObject(String jsonResponse)
    {
        try
        {          
            node = JSONNode.Parse(jsonResponse);            
        }
        catch (Exception e)
        {
            this.LogWarning("Exception during JSON parsing: " + e.ToString());
            // Falling back to an empty object lets readers such as LogEventCache.Load carry on and
            // simply find no keys.
            node = new JSONClass();
        }
    }

    public JSONNode asJSONNode()
    {
        return node;
    }

    public void Put(string key, int val)
    {
        JSONNode subNode = new JSONData(val);
        node.Add(key, subNode);
    }

    public void Put(string key, float val)
    {
        JSONNode subNode = new JSONData(val);
        node.Add(key, subNode);
    }

    public void Put(string key, string val)
    {
        JSONNode subNode = new JSONData(val);
        node.Add(key, subNode);
    }

    public void Put(string key, bool val)
    {
        JSONNode subNode = new JSONData(val);
        node.Add(key, subNode);
    }

    public void Put(string key, double val)
    {
        JSONNode subNode = new JSONData(val);
        node.Add(key, subNode);
    }

    public void Put(string key, JSONArray array)
    {
        node.Add(key, array);
    }

    public JSONArray GetJSONArray(string key)
    {
        return node[key].AsArray;
    }

    public String GetString(string key)
    {
        return node[key].Value;
    }

    public int GetInt(string key)
    {
        return node[key].AsInt;
    }

    public override string ToString()
    {
        return node.ToString();
    }

    public bool Contains(string key)
    {
        return node.Contains(key);
    }
}
