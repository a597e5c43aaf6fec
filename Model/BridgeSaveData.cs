/*
 * A saved bridge, held as nothing but its list of links.
 */
using System.Collections.Generic;

public sealed class BridgeSaveData
{
	public List<BridgeLinkSaveData> links;
}
