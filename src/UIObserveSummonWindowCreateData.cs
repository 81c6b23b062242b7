/*
 * Creation data for a summon-observing window, identifying the summon table entry.
 */
using NLib;

public class UIObserveSummonWindowCreateData : UIGameWindowCreateData {
	public int summonTableId;
}
