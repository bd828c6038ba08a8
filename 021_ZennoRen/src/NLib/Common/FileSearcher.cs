/*
 * Finds files that match a search pattern under a start directory and collects them in
 * FileInfoMatches. SearchFiles resets the list, stores the recursion and sort flags in fields and
 * starts pSearchDirectory. pSearchDirectory walks depth first: it adds a directory's own matches,
 * then descends into each subdirectory in turn. With sorting on, files and subdirectories are
 * ordered by name at each level, so the result is grouped by directory rather than sorted as a
 * whole.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZennoRen.NLib.Common
{
    internal class FileSearcher
    {
        public FileSearcher(string fileFilter)
        {
            FileFilter = fileFilter;
        }

        #region Properties

        public string FileFilter
        {
            get { return m_FileFilter; }
            set { m_FileFilter = value; }
        }
        private string m_FileFilter = "";

        public List<FileInfo> FileInfoMatches
        {
            get { return m_FileInfoMatches; }
        }
        private List<FileInfo> m_FileInfoMatches = new List<FileInfo>();

        private bool m_SearchRecursive = true;
        private bool m_SortAscending = true;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns true only when at least one file matched; a missing start directory and an empty
        /// result both give false, and the list is cleared in either case. An
        /// UnauthorizedAccessException on the start directory itself is not caught here.
        /// </summary>
        public bool SearchFiles(string startPathName, bool searchRecursive, bool sortAscending)
        {
            // Clear result list
            this.FileInfoMatches.Clear();

            // Check if start path exists
            if (!Directory.Exists(startPathName))
                return false;

            m_SearchRecursive = searchRecursive;
            m_SortAscending = sortAscending;

            pSearchDirectory(new DirectoryInfo(startPathName));

            return this.FileInfoMatches.Count > 0;
        }

        private void pSearchDirectory(DirectoryInfo dirInfo)
        {
            // FileFilter is the GetFiles search pattern, such as "*.xml". With root files b.txt
            // and a.txt and folders sub2 and sub1, the order is a.txt, b.txt, then the contents of
            // sub1, then the contents of sub2.
            FileInfo[] files = dirInfo.GetFiles(this.FileFilter);
            if (files.Length > 1 && m_SortAscending)
            {
                Array.Sort(files, new FileInfoNameSorter());
            }

            foreach (FileInfo fileInfo in files)
            {
                this.FileInfoMatches.Add(fileInfo);
            }

            // Recursive: Walk into sub directories
            if (m_SearchRecursive)
            {
                DirectoryInfo[] subDirs = dirInfo.GetDirectories();
                if (subDirs.Length > 1 && m_SortAscending)
                {
                    Array.Sort(subDirs, new DirInfoNameSorter());
                }

                foreach (DirectoryInfo subDir in subDirs)
                {
                    // A folder that cannot be read is skipped together with its whole subtree;
                    // matches already added from earlier folders stay in the list. Each level
                    // catches for its own children, so a denied folder deep down drops only that
                    // folder.
                    try
                    {
                        pSearchDirectory(subDir);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Ignore unauthorized sub folders
                    }
                }
            }
        }

        /// <summary>
        /// Orders by Name with string.CompareTo, which is culture-sensitive; a null entry sorts
        /// before any other.
        /// </summary>
        private class FileInfoNameSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;

                FileInfo fileInfoX = (FileInfo)x;
                FileInfo fileInfoY = (FileInfo)y;
                return fileInfoX.Name.CompareTo(fileInfoY.Name);
            }
        }

        /// <summary>
        /// Same ordering rule as FileInfoNameSorter, applied to directory names.
        /// </summary>
        private class DirInfoNameSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;

                DirectoryInfo dirInfoX = (DirectoryInfo)x;
                DirectoryInfo dirInfoY = (DirectoryInfo)y;
                return dirInfoX.Name.CompareTo(dirInfoY.Name);
            }
        }

        #endregion Methods
    }
}
