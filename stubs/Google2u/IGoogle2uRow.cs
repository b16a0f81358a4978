// Stand-in for the Google2u plug-in's IGoogle2uRow: the row interface that the generated tables implement.
namespace Google2u
{
	public interface IGoogle2uRow
	{
		int Length { get; }
		string this[int i] { get; }
		string GetStringDataByIndex(int index);
		string GetStringData(string colID);
	}
}
