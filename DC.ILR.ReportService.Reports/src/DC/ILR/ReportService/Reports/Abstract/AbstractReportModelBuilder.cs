using System;

namespace DC.ILR.ReportService.Reports.Abstract
{
    public abstract class AbstractReportModelBuilder
    {
        /// <summary>
        /// The file name after the last '/', e.g. "10000001/ILR-10000001-2627.xml" gives
        /// "ILR-10000001-2627.xml".
        /// </summary>
        protected string ExtractFileName(string filename)
        {
            return filename?.Substring(filename.LastIndexOf('/') + 1);
        }

        protected string FormatReportGeneratedAtDateTime(DateTime dateTime)
        {
            return dateTime.ToString("HH:mm:ss 'on' dd/MM/yyyy");
        }
    }
}
