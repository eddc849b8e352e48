/*
 * Holds the text used when printing a grid, as public fields that start as empty strings except
 * for a preset header notice.
 */
namespace SourceGrid.Exporter
{
    public class PrintInformation
    {
        
        /// <summary>
        /// Always returns true and reads or changes no field.
        /// </summary>
        public bool RetrieveInformation()
        {
            return true;
        }

        public string strAssemblageName = string.Empty;
        /// <summary>
        /// Three literals joined into one licence notice; callers can overwrite it.
        /// </summary>
        public string strGridHeader = "THIS MASS SOFTWARE HAS BEEN LICENSED BY THE FABRIKAM STRUCTURAL " +
            " GROUP UNDER THE SOFTWARE EVALUATION LICENSE AGREEMENT – BETA VERSION (“AGREEMENT”)," +
            " AND ACCESS TO AND USE OF THE MASS SOFTWARE IS SUBJECT TO THE TERMS AND CONDITIONS OF THAT AGREEMENT.";

        public string strProjectName = string.Empty;
        public string strProjectDetails = string.Empty;
        public string strCompanyName = string.Empty;
        public string strCompanyDetailed = string.Empty;

    }
}
