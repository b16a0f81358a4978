// Stand-in for the Google2u plug-in's IGoogle2uDB: the table interface that the generated tables implement.
namespace Google2u
{
	public interface IGoogle2uDB
	{
		IGoogle2uRow GetGenRow(string in_RowString);
	}
}
