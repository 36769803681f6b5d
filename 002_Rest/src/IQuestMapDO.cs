/*
 * Read view of a quest map and its key nodes; only CurrentNodeStep can be set.
 */
#region using
#endregion // using

public interface IQuestMapDO
{	
    IQuestMapNodeDO SelectedNode { get; }
    IQuestMapNodeDO GrindNode { get; }
    IQuestMapNodeDO BossNode { get; }
    int NodeCount { get; }
    string Id { get; }
    int CurrentNodeStep { get; set; }
    int SelectedStep { get; }
}
