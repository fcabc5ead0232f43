namespace AtlasManaged
{
	/// <summary>
	/// The original text a label was loaded from; callers hand one in and ManagedText keeps it.
	/// </summary>
	public class ManagedDxfText
	{
	}
}
