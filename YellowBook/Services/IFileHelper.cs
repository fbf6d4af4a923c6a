namespace Yellowbook.Services
{
    public interface IFileHelper
    {
        /// <summary>
        /// Returns the folder where the app keeps its own files.
        /// </summary>
        string GetAppDirectory();
    }
}
