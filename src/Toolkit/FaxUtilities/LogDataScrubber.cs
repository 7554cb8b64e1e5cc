using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Tools.Utilities;

namespace Toolkit.FaxUtilities
{
	public class LogDataScrubber
	{
		protected Hashtable m_currentFaxLog;
		protected String[] m_extensions;
		protected String m_faxLogFolder;
		protected int m_numMBytes;
		protected int m_numDays; 
		protected long m_totalnumBytes;
		public LogDataScrubber(int numDays, int numMBytes, String faxLogFolder, String filter)
		{
			m_numDays = numDays;
			m_numMBytes = numMBytes; 
			m_faxLogFolder = faxLogFolder;
			m_totalnumBytes = 0;
			ProcessExtensions(filter);
		}

		public Hashtable CurrentFaxLog
		{
			set
			{
				m_currentFaxLog = value;
			}
		}

		public int NumberOfBytes
		{
			set
			{
				m_numMBytes = value;
			}
		}

		public int NumberOfDays
		{
			set
			{
				m_numDays = value;
			}
		}
		
		private long CalculateDirectorySize(String path) 
		{
			long size = 0;

			//get a list of all directories in the directory
			String[] directoryList = Directory.GetDirectories(path);
			foreach (String direct in directoryList) 
			{
				String[] nextLevelDirectories = Directory.GetDirectories(direct);
				// Only leaf folders count as fax packets; files in folders that still have
				// subfolders are never added.
				if (nextLevelDirectories.Length <= 0)
				{
					foreach (String extension in m_extensions)
					{
						//must be a fax packet, since this is the last directory
						//so let's grab all the files in this directory
						String[] fileList = Directory.GetFiles(direct, extension);
						//if there are files in this directory, let's get their size
						foreach(String file in fileList)
						{
							//faxPage files are counted below
							if (file.IndexOf("faxPage") != -1)
							{
								continue;
							}
							FileInfo fax = new FileInfo(file);
							//total the sizes of the files
							size = size + fax.Length;
								
						}
					}
					//the fax packet could contain png files, check those too                                       
					String[] fileList2 = Directory.GetFiles(direct);
					foreach(String file in fileList2)
					{
						//if it contains faxPage, it must be a tif or png
						if (file.IndexOf("faxPage") != -1)
						{
							FileInfo fax = new FileInfo(file);
							//total the sizes of the files
							size = size + fax.Length;
						}
					}

				}
				else
				{
					//if there are more lower directories call the method recursively
					size = size + CalculateDirectorySize(direct);
				}
			}
			return size;
		}
		
		protected long CalculateFaxLogDataSize() 
		{
			long size = 0;
			String sentPath=m_faxLogFolder+Path.DirectorySeparatorChar+"sent";
			String receivedPath=m_faxLogFolder+Path.DirectorySeparatorChar+"received";
			if (Directory.Exists(sentPath))
			{
				size = CalculateDirectorySize(sentPath);
			}
			if (Directory.Exists(receivedPath))
			{
				return size + CalculateDirectorySize(receivedPath);
			}
			else return size;
		}

		public void CleanUp()
		{
			// After this call the object has no extensions or folder and cannot be used again.
			m_currentFaxLog = null;
			this.m_faxLogFolder = null;
			if (m_extensions != null)
			{
				System.Array.Clear(m_extensions,0,m_extensions.Length);
				m_extensions = null;
			}
		}

		private void DeleteFaxDataFiles(String path)
		{

			String[] fileList;
			//delete all files that match the extensions
			foreach (String extension in m_extensions)
			{
				fileList = Directory.GetFiles(path,extension);
				foreach (String file in fileList)
				{
					DebugOutput.WriteLine("LogDataScrubber: Deleting file 0x03d " + file, 3);
					File.Delete(file);
				}
			}
			//must be a fax packet, so let's grab all the files in this directory
			fileList = Directory.GetFiles(path);

			//if there are png or tif files delete them too
			foreach(String file in fileList)
			{
				//if it contains faxPage, it must be a tif or png
				if (file.IndexOf("faxPage") != -1)
				{
					DebugOutput.WriteLine("LogDataScrubber: Deleting file 0x03d " + file, 3);
					File.Delete(file);
				}
			}

			String[] subDir = Directory.GetDirectories(path);
			foreach (String subPath in subDir)
			{
				//deal with the inner directories, leaf or not, so they are emptied and removed
				DeleteFaxDataFiles(subPath);
			}

			//if there are no files left, delete the directory
			fileList = Directory.GetFiles(path);
			String[] dirList = Directory.GetDirectories(path);
			// The folder is removed only once it holds no files and no subfolders.
			if (fileList.Length == 0 && dirList.Length == 0)
			{
				DebugOutput.WriteLine("LogDataScrubber: Deleting directory 0x03d " + path, 3);
				Directory.Delete(path);
			}
		}

		private void DeleteFaxLogData(FaxLogEntry faxLogEntry)
		{
			String filePath = faxLogEntry.FileReference;
			if (filePath != null)
			{
				if (Directory.Exists(filePath))
				{
					DeleteFaxDataFiles(filePath);
				}
				// The reference is cleared even when the folder is already gone, so the entry is
				// never processed again.
				faxLogEntry.FileReference = null;
				//recalculate the total length of the fax log data
				m_totalnumBytes = this.CalculateFaxLogDataSize();
			}
		}

		/**
			* This routine calculates the total number of bytes used by the all of the fax folders.  
			* If the number of bytes is greater than the number of bytes specified, the process will
			*	attempt to delete fax logs until the total number of bytes is lower than the number specified
			*               
			*/
		public void DeleteOldFaxLogData(Hashtable currentFaxLog)
		{
			//calculate total number of bytes used by all the folders
			//if there is a limit to the number of bytes
			if (m_numMBytes != -1)
			{
				m_totalnumBytes = this.CalculateFaxLogDataSize();
			}
            // Entries are visited in sorted key order, so the byte limit removes data for the
            // lowest keys first.
            SortedList sortedList = new SortedList(currentFaxLog);
            
			// An entry can be deleted by the day rule and then reach the byte rule; with its
			// reference cleared the second call does nothing.
			foreach (FaxLogEntry faxLogEntry in sortedList.Values)
			{
				DebugOutput.WriteLine("LogDataScrubber: Analyzing Fax Log Entry: " + 
					" DeviceFaxLogID 0x03d " + faxLogEntry.DeviceFaxLogID.ToString() + 
					", SWFaxLogID 0x03d " + faxLogEntry.SWFaxLogID + 
					", TimeDate 0x03d " + faxLogEntry.TimeDate.ToString(), 5);
				// A value of -1 or zero turns the day rule off.
				if (m_numDays != -1 && m_numDays > 0)
				{
					HandleNumberOfDaysToDelete(faxLogEntry);
				}

				// Megabytes are turned into bytes as 0x100000 each; the cast to long keeps large
				// limits from overflowing int.
				if (m_numMBytes != -1 && m_numMBytes > 0 && (m_totalnumBytes >= ((long)m_numMBytes*0x100000)))
				{
					HandleNumberOfBytesToDelete(faxLogEntry);
				}
			}
		}
		
		private void HandleNumberOfBytesToDelete(FaxLogEntry faxLogEntry)
		{
			DeleteFaxLogData(faxLogEntry);
		}

		private void HandleNumberOfDaysToDelete(FaxLogEntry faxLogEntry)
		{
			//check to see if the date is older than the number of days passed to the program
			//get the date string
			String date = faxLogEntry.TimeDate.Substring(0,8);
			int year=int.Parse(date.Substring(0,4));
			int m=int.Parse(date.Substring(4,2));
			int d=int.Parse(date.Substring(6,2));
			// One day is 864,000,000,000 ticks (100 ns each), so numDays = 7 gives a cutoff of
			// midnight seven days before today.
			long cutoffTicks=DateTime.Today.Ticks - m_numDays * TimeSpan.TicksPerDay;
			DateTime entryDate = new DateTime(year,m,d);
			DateTime cutoffDate = new DateTime(cutoffTicks);
			int comparison = entryDate.CompareTo(cutoffDate);
			// Only the date part is compared, so an entry dated exactly on the cutoff day is kept.
			if (comparison < 0)
			{
				//it's already been out of the machine for more than x days
				//delete it from the pc
				DeleteFaxLogData(faxLogEntry);
			}
		}

		private void ProcessExtensions(String filter)
		{
			// Each comma-separated item is used as a file search pattern; the filter must not be
			// null.
			this.m_extensions = filter.Split(new Char[]{','});
		}

	}
}
