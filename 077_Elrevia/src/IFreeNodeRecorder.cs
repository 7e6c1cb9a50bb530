/// <summary>
/// Receives a list of free nodes to record.
/// </summary>
internal interface IFreeNodeRecorder {
	void RecordFreeNodes(System.Collections.IList freeNodes);
}
