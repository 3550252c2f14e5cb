/*
 * Two text output modes for JSON text: compact and indented.
 */
namespace CrossPromoSimpleJSON
{
	public enum JSONTextMode
	{
		Compact,
		Indent
	}
}
