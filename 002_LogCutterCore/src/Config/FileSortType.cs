/*
 * Ways of ordering input files; Description attributes give display text to every member but
 * FileName.
 */
using System.ComponentModel;

namespace LogCutter.Core.Config
{
	public enum FileSortType
	{
		FileName,
		[Description("Log4Net Filename")]Log4NetFileName,
		[Description("File Last Modified Date")]LastModifiedDate,
		[Description("File Creation Date")]CreationDate,
		[Description("File Last Accessed Date")]LastAccessedDate
	}
}
