/*
 * Static and instance helpers let a workflow find, create, check and delete directories, and list
 * files into a WorkflowCollection. Failures come back as return values, not exceptions: an empty
 * string from a failed temporary-directory creation, 1 from a failed create or delete, and -1 when
 * a directory to scan does not exist. Deleting a named directory forwards to the
 * temporary-directory delete, so both follow one success rule. The two listing methods take the
 * same path: an optional wildcard, and in the dated variant, a time window on creation or
 * last-write time.
 */
using System;
using System.IO;
using PxManagedUtils;
using Beldevel.BRIDEVIK.ResolveObj.WorkflowCollectionAndDictionary;

namespace Beldevel.BRIDEVIK.ResolveObj.WorkflowFileAndPath
{
    [WrkType ("Directory utilities", "ResolveCalcObject,IFMWFOperationType,IVMWFOperationType")]
    public class PathUtilities
    {
        [WrkMethodDescriptor ("Get the temporary directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will return the user's temporary directory, to which the workflow will have full access.", "Returns~The temporary directory.")]
        public static string GetTempDir()
        {
            // GetTempPath only reports the current user's temp path, ending in a directory
            // separator; nothing is created or checked here.
            return Path.GetTempPath();
        }

        [WrkMethodDescriptor ("Create a temporary directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will create and return a temporary directory to which the workflow will have full access.",
            "Returns~The temporary directory, or an empty string on error.")]
        public static string CreateTemporaryDirectory()
        {
            // Every catch block below returns this empty string, so callers test for empty rather
            // than handling exceptions.
            string tempDirPath = string.Empty;

            try
            {
                // GetRandomFileName gives a random name, so each call normally makes a new
                // subdirectory directly under the temp path.
                string newDirPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // CreateDirectory does nothing if the directory already exists, so a name clash
                // still returns the path as success.
                System.IO.Directory.CreateDirectory(newDirPath);

                return newDirPath;
            }
            catch (System.IO.IOException)
            {
                return tempDirPath;
            }
            catch (UnauthorizedAccessException)
            {
                return tempDirPath;
            }
            catch (ArgumentException)
            {
                return tempDirPath;
            }
            catch (NotSupportedException)
            {
                return tempDirPath;
            }
        }

        [WrkMethodDescriptor("Delete a temporary directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will delete a previously created temporary directory.", 
            "dirpath~The path to the directory to delete.|Returns~0 if deleted OK, non-zero otherwise.")]
        public static int DeleteTemporaryDirectory(string dirpath)
        {
            // Starts as failure; only the check after the delete, finding the directory gone, sets
            // it to 0.
            int returnValue = 1;

            try
            {
                // The recursive flag removes files and subdirectories too; a missing directory
                // raises DirectoryNotFoundException, an IOException, so the result is 1.
                Directory.Delete(dirpath, true);

                if (!Directory.Exists(dirpath))
                    returnValue = 0;
            }
            catch (IOException)
            {
                returnValue = 1;
            }
            catch (UnauthorizedAccessException)
            {
                returnValue = 1;
            }
            catch( ArgumentException)
            {
                returnValue = 1;
            }

            return returnValue;
        }

        [WrkMethodDescriptor("Create a named directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will create the requested directory, assuming that the workflow has the necessary rights.",
            "dirpath~The path to the directory to create.|Returns~0 if created OK, non-zero otherwise.")]
        public static int CreateNamedDirectory(string dirpath)
        {
            // CreateDirectory also creates missing parent directories and succeeds when the
            // directory already exists, so both cases return 0.
            int returnValue = 0;

            try
            {
                Directory.CreateDirectory(dirpath);
                returnValue = 0;
            }
            catch (IOException)
            {
                returnValue = 1;
            }
            catch (UnauthorizedAccessException)
            {
                returnValue = 1;
            }
            catch (ArgumentException)
            {
                returnValue = 1;
            }
            catch (NotSupportedException)
            {
                returnValue = 1;
            }

            return returnValue;
        }

        [WrkMethodDescriptor("Delete named directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will delete the requested directory, assuming that the workflow has the necessary rights.",
            "dirpath~The path to the directory to delete.|Returns~0 if created OK, non-zero otherwise.")]
        public static int DeleteNamedDirectory(string dirpath)
        {
            // Uses the same recursive delete and the same 0 or 1 result as the temporary-directory
            // delete.
            return DeleteTemporaryDirectory(dirpath);
        }

        [WrkMethodDescriptor("Does a directory exist?", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will determine whether the requested directory exists.",
            "dirpath~The path to the directory to check.|Returns~1 if the directory exists, zero otherwise.")]
        public static int DoesDirectoryExist(string dirpath)
        {
            // Directory.Exists returns false instead of throwing for null, empty or invalid paths
            // and for paths the caller cannot read, so all of these give 0.
            if (Directory.Exists(dirpath) == false)
                return 0;

            return 1;
        }

        [WrkMethodDescriptor("Get a collection of all files in a directory", "ResolveMethod,IFMWFMethod,IVMWFMethod", "This will scan a directory for all files matching a wildcard and fill a collection with them.",
            "collection~The collection to populate.|directoryName~The directory to scan.|extFilter~Wildcard filter to apply to the file search.|Returns~The number of files in the collection, or -1 on error.")]
        public int GetFilesinDirectory(WorkflowCollection collection, string directoryName, string extFilter)
        {
            int count = 0;

            // A null collection returns 0, not -1, so 0 can mean either no matching files or no
            // collection.
            if (collection == null)
                return count;

            if (Directory.Exists(directoryName))
            {
                DirectoryInfo info = new DirectoryInfo(directoryName);

                // A non-empty filter such as "*.txt" is passed to GetFiles; null or empty lists
                // every file. Only the top directory is searched, not subdirectories.
                if (string.IsNullOrEmpty(extFilter) == false)
                {
                    foreach (System.IO.FileInfo item in info.GetFiles(extFilter))
                    {
                        count++;
                        // Full paths are appended without clearing the collection, so the count is
                        // the files added by this call, not the collection's size.
                        collection.Add(item.FullName);
                    }
                }
                else
                {
                    foreach (System.IO.FileInfo item in info.GetFiles())
                    {
                        count++;
                        collection.Add(item.FullName);
                    }
                }
            }
            else
                count = -1;

            return count;
        }

        [WrkMethodDescriptor("Get a collection of all files in a directory with date limits", "ResolveMethod,IFMWFMethod,IVMWFMethod",
    "This will scan a directory for all files matching a wildcard and fill a collection with them.",
    "collection~The collection to populate.|directoryName~The directory to scan.|extFilter~Wildcard filter to apply to the file search.|dateType~'created' for date created, or otherwise date modified.|DateFrom~Start date.|DateTo~End date.|Returns~The number of files in the collection, or -1 on error.")]
        public int GetFilesinDirectoryWithDateLimits(object wcCollection, string strDirectoryName, string strExtFilter, string dateType,double DateFrom, double DateTo)
        {
            // The as cast yields null for a null argument or any other type, which makes the
            // method return 0 below.
            WorkflowCollection collection = wcCollection as WorkflowCollection;
            int count = 0;


            #region "convert dates from OA format to DateTime"

            // OLE Automation dates count days from 30 December 1899 with the fraction as time of
            // day; for example 1.5 becomes 31 December 1899 12:00.
            DateTime dtDateFrom = DateTime.FromOADate(DateFrom);
            DateTime dtDateTo = DateTime.FromOADate(DateTo);

            #endregion


            if (collection == null)
                return count;

          


            if (Directory.Exists(strDirectoryName))
            {
                DirectoryInfo info = new DirectoryInfo(strDirectoryName);

                if (string.IsNullOrEmpty(strExtFilter) == false)
                {
                    foreach (System.IO.FileInfo item in info.GetFiles(strExtFilter))
                    {

                        DateTime fileDate = item.CreationTime;
                        // ToLower makes "Created" or "CREATED" match; any other text selects
                        // LastWriteTime, and the CreationTime set just above is then replaced.
                        if (dateType.ToLower() == "created")
                            fileDate = item.CreationTime;
                        else
                            fileDate = item.LastWriteTime;


                        // Both bounds are exclusive: with DateFrom 1.0 and DateTo 2.0, a file
                        // stamped 31 December 1899 12:00 is kept, but one stamped exactly 31
                        // December 1899 00:00 is skipped.
                        if (fileDate > dtDateFrom && fileDate < dtDateTo)
                        {
                            count++;
                            collection.Add(item.FullName);
                        }
                    }
                }
                else
                {
                    // Same date test as the filtered branch, applied to every file in the top
                    // directory.
                    foreach (System.IO.FileInfo item in info.GetFiles())
                    {

                        DateTime fileDate = item.CreationTime;
                        if (dateType.ToLower() == "created")
                            fileDate = item.CreationTime;
                        else
                            fileDate = item.LastWriteTime;


                        if(fileDate > dtDateFrom && fileDate < dtDateTo)
                        {
                            count++;
                            collection.Add(item.FullName);
                        }
                    }
                }
            }
            else
                count = -1;

            return count;
        }
    }
}
