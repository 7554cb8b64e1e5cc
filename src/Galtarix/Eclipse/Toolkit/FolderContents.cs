/*
 * Keeps a cached listing of one folder's files as a List<FileInfo>, plus a case-insensitive
 * name-to-index dictionary kept in step with the list's order. Setting Pathname resets both.
 * Refresh rescans the folder when its write time or the filter has changed; after only an
 * access-time change, it just refreshes the existing entries. It re-sorts and rebuilds the index
 * whenever anything changed. Add, Remove and RemoveAt edit the list in place and shift the
 * dictionary's indices, so IndexOf stays correct between refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    public class FolderContents
    {
        /// <summary>
        /// Returns true for file names to keep; a null filter keeps every file.
        /// </summary>
        public delegate bool FilterPredicate(string fileName);

        private string m_Pathname = "";
        public string Pathname
        {
            get { return m_Pathname; }
            set
            {
                // Only a different path resets the cache. Null is stored as an empty path, which
                // Refresh treats as nothing to scan.
                if (m_Pathname != value)
                {
                    if (value == null) value = "";
                    m_Pathname = value;
                    // Nulling DirectoryInfo makes the next Refresh do a full rescan.
                    DirectoryInfo = null;
                    FileInfoList = new List<FileInfo>();
                    FileIndexDictionary = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
                }
            }
        }

        private DirectoryInfo m_DirectoryInfo;
        public DirectoryInfo DirectoryInfo
        {
            get { return m_DirectoryInfo; }
            private set { m_DirectoryInfo = value; }
        }

        private List<FileInfo> m_FileInfoList = new List<FileInfo>();

        public List<FileInfo> FileInfoList
        {
            get { return m_FileInfoList; }
            private set { m_FileInfoList = value; }
        }

        private Dictionary<string, int> m_FileIndexDictionary = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);

        public Dictionary<string, int> FileIndexDictionary
        {
            get { return m_FileIndexDictionary; }
            private set { m_FileIndexDictionary = value; }
        }

        private FilterPredicate m_Filter;
        public FilterPredicate Filter
        {
            get { return m_Filter; }
            set
            {
                // Changing the filter flags Refresh to rescan and rebuild even when the folder is
                // unchanged.
                if (m_Filter != value)
                {
                    m_Filter = value;
                    FilterChanged = true;
                }
            }
        }

        private Comparison<FileInfo> m_FileComparison;
        public Comparison<FileInfo> FileComparison
        {
            get { return m_FileComparison; }
            set
            {
                // Only flags a re-sort; the list is not reordered until Refresh runs.
                if (m_FileComparison != value)
                {
                    m_FileComparison = value;
                    FileComparisonChanged = true;
                }
            }
        }

        private bool m_FilterChanged;
        public bool FilterChanged
        {
            get { return m_FilterChanged; }
            set { m_FilterChanged = value; }
        }

        private bool m_FileComparisonChanged;
        public bool FileComparisonChanged
        {
            get { return m_FileComparisonChanged; }
            set { m_FileComparisonChanged = value; }
        }

        /// <summary>
        /// Adapts a Comparison delegate to IComparer so that List.BinarySearch can use it.
        /// </summary>
        private class Comparer<T> : IComparer<T>
        {
            Comparison<T> m_Comparison;
            public Comparer(Comparison<T> comparison)
            {
                m_Comparison = comparison;
            }

            public int Compare(T x, T y)
            {
                return m_Comparison(x, y);
            }
        }

        /// <summary>
        /// Shallow copy: the clone shares the list, dictionary and DirectoryInfo objects, so edits
        /// through either instance affect both until one of them is given new collections.
        /// </summary>
        public FolderContents Clone()
        {
            return (FolderContents)MemberwiseClone();
        }

        /// <summary>
        /// Returns -1 when the name is not indexed; the lookup ignores case.
        /// </summary>
        public int IndexOf(string fileName)
        {
            if (!FileIndexDictionary.TryGetValue(fileName, out int index))
                return -1;
            return index;
        }

        public FileInfo GetFileInfo(string fileName)
        {
            int index = IndexOf(fileName);
            if (index >= 0)
                return FileInfoList[index];
            return null;
        }

        public int Remove(string fileName)
        {
            int index = IndexOf(fileName);
            if (index >= 0)
                RemoveAt(index);
            return index;
        }

        /// <summary>
        /// Every entry after the removed slot moves down one place, so its dictionary index is
        /// rewritten. Example: removing index 1 from [a,b,c] gives c index 1.
        /// </summary>
        public void RemoveAt(int index)
        {
            FileInfo fileInfo = FileInfoList[index];
            FileInfoList.RemoveAt(index);
            FileIndexDictionary.Remove(fileInfo.Name);
            for (int i = index; i < FileInfoList.Count; i++)
                FileIndexDictionary[FileInfoList[i].Name] = i;
        }

        public int Add(string fileName)
        {
            return Add(new FileInfo(fileName));
        }

        /// <summary>
        /// If a file with the same name is already listed, a newer LastAccessTime replaces it. An
        /// equal or older one leaves the list unchanged and returns the existing index.
        /// </summary>
        public int Add(FileInfo fileInfo)
        {
            int index = IndexOf(fileInfo.Name);
            if (index >= 0)
            {
                if (fileInfo.LastAccessTime <= FileInfoList[index].LastAccessTime)
                    return index;
                RemoveAt(index);
            }
            // BinarySearch requires the list to be sorted by the same comparison. If there is no
            // exact match, ~result gives the insertion point. When a comparison-equal entry
            // already exists, the result is non-negative and is used as the insertion point.
            // Without a comparison the list is unsorted and the file is appended.
            index = m_FileComparison == null ? FileInfoList.Count
                : FileInfoList.BinarySearch(fileInfo, new Comparer<FileInfo>(m_FileComparison));
            if (index < 0)
                index = ~index;
            Insert(index, fileInfo);
            return index;
        }

        /// <summary>
        /// Shifts the indices of entries at and after index up by one before inserting, so the
        /// dictionary matches the list afterward.
        /// </summary>
        private void Insert(int index, FileInfo fileInfo)
        {
            for (int i = index; i < FileInfoList.Count; i++)
                FileIndexDictionary[FileInfoList[i].Name] = i + 1;
            FileInfoList.Insert(index, fileInfo);
            FileIndexDictionary[fileInfo.Name] = index;
        }

        /// <summary>
        /// Returns false for an empty path. If the folder is gone, it clears the cache and throws
        /// DirectoryNotFoundException. Otherwise it returns true when the listing, its order or its
        /// index changed.
        /// </summary>
        public bool Refresh()
        {
            bool changed = false;

            if (string.IsNullOrEmpty(Pathname))
                return false;

            List<FileInfo> newFileList;

            DirectoryInfo directoryInfo = new DirectoryInfo(Pathname);

            if (!directoryInfo.Exists)
            {
                DirectoryInfo = null;
                FileInfoList.Clear();
                FileIndexDictionary.Clear();
                throw new DirectoryNotFoundException();
            }

            // A full rescan runs on the first refresh, when the folder's write time differs from
            // the cached one, or when the filter changed.
            if (DirectoryInfo == null || directoryInfo.LastWriteTime != DirectoryInfo.LastWriteTime
                || FilterChanged)
            {
                string[] realFileList = Directory.GetFiles(Pathname);
                newFileList = new List<FileInfo>(realFileList.Length + 50);
                // Counts cached entries not yet seen on disk. Any left over means files were
                // removed or filtered out, so the listing changed.
                int remainingCount = FileInfoList.Count;
                foreach (string realFile in realFileList)
                {
                    string candidateFile = Path.GetFileName(realFile);
                    if (Filter == null || Filter(candidateFile))
                    {
                        FileInfo candidateFileInfo;
                        // A known file keeps its FileInfo object, which is refreshed; only a
                        // changed write time counts as a change.
                        if (FileIndexDictionary.TryGetValue(candidateFile, out int index))
                        {
                            remainingCount--;
                            candidateFileInfo = FileInfoList[index];
                            DateTime oldWriteTime = candidateFileInfo.LastWriteTime;
                            candidateFileInfo.Refresh();
                            if (oldWriteTime != candidateFileInfo.LastWriteTime)
                                changed = true;
                        }
                        else
                        {
                            candidateFileInfo = new FileInfo(realFile);
                            if ((candidateFileInfo.Attributes & FileAttributes.System) != 0)      // avoid thumbs.db and other weird system files
                                continue;
                            changed = true;
                        }
                        newFileList.Add(candidateFileInfo);
                    }
                }
                if (remainingCount > 0)
                    changed = true;
                // When nothing changed, the old list and its order are kept and newFileList is
                // dropped.
                if (changed)
                    FileInfoList = newFileList;
            }
            else
            if (directoryInfo.LastAccessTime != DirectoryInfo.LastAccessTime)
            {
                // The folder was not rewritten but was accessed since the last refresh, so only
                // the existing entries are refreshed, to pick up changed write times.
                foreach (FileInfo fileInfo in FileInfoList)
                {
                    DateTime oldWriteTime = fileInfo.LastWriteTime;
                    fileInfo.Refresh();
                    if (oldWriteTime != fileInfo.LastWriteTime)
                        changed = true;
                }
            }

            DirectoryInfo = directoryInfo;

            // The sort and index rebuild also run when only the comparison changed, but only if a
            // comparison is set; a filter change always counts as a change.
            if (changed || FilterChanged || (FileComparisonChanged && FileComparison != null))
            {
                if (null != FileComparison)
                    FileInfoList.Sort(FileComparison);
                changed = true;
                int count = FileInfoList.Count;
                // Rebuilt from scratch so that every name maps to its position after sorting.
                FileIndexDictionary = new Dictionary<string, int>(count + 50, StringComparer.CurrentCultureIgnoreCase);
                for (int index = 0; index < count; index++)
                    FileIndexDictionary.Add(FileInfoList[index].Name, index);
            }

            DirectoryInfo.Refresh();        // Otherwise the folder access time is not updated

            // Flags are cleared only after a refresh that got past the path and existence checks.
            FilterChanged = false;
            FileComparisonChanged = false;

            return changed;
        }
    }
}
