/*
 * Declares a parameterless error callback delegate and a parent-node kind enumeration.
 */
namespace LogViewer.Log
{
	public delegate void ErrorOccurredEventHandler();

	public enum ParentNode { None = 0, Date = 1, File = 2 };
}
