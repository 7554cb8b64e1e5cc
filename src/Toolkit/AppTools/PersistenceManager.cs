using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using Toolkit.AppTools;
using Tools.Utilities;

namespace Toolkit.AppTools
{
	/// <summary>
	/// PersistenceManager provides a central location for storing persisted
	/// data.  Each persisted object can be accessed by its string key.
	/// Additionally, persisted data can be shared between applications of
	/// the same name.
	/// </summary>
	public class PersistenceManager
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PersistenceManager()
		{
		}

		/// <summary>
		/// Indexer.
		/// Access the persisted object by its key.  You can read and write.
		/// If no object exists at the given key, null is returned.
		/// </summary>
		public object this[string devicePort, string key]
		{
			set
			{
				lock(this)
				{
					Hashtable obj = GetPersistenceObject(devicePort);
					if(obj == null)
					{
						obj = new Hashtable();
					}
					obj[key] = value;
					SetPersistenceObject(devicePort, obj);
				}
			}
			get
			{
				lock(this)
				{
					Hashtable obj = GetPersistenceObject(devicePort);
					if(obj != null)
					{
						return obj[key];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Indexer.
		/// Access the global persited object by its key.  You can read and write.
		/// If no object exists at the given key, null is returned.
		/// </summary>
		public object this[string key]
		{
			set
			{
				lock(this)
				{
					Hashtable obj = GetPersistenceObject(null);
					if(obj == null)
					{
						obj = new Hashtable();
					}
					obj[key] = value;
					SetPersistenceObject(null, obj);
				}
			}
			get
			{
				lock(this)
				{
					Hashtable obj = GetPersistenceObject(null);
					if(obj != null)
					{
						return obj[key];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Creates the persistence directory structure
		/// </summary>
		/// <returns></returns>
		private static StringBuilder CreatePersistenceDirectory()
		{
			StringBuilder path = new StringBuilder(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
			path.Append(Path.DirectorySeparatorChar + @"Hewlett-Calmelix");
			if (!System.IO.Directory.Exists(path.ToString()))
			{
				System.IO.Directory.CreateDirectory(path.ToString());
			}
			path.Append(Path.DirectorySeparatorChar + @"ToolboxMX"); 
			if (!System.IO.Directory.Exists(path.ToString()))
			{
				System.IO.Directory.CreateDirectory(path.ToString());
			}
			path.Append(Path.DirectorySeparatorChar + @"Settings"); 
			if (!System.IO.Directory.Exists(path.ToString()))
			{
				System.IO.Directory.CreateDirectory(path.ToString());
			}

			return path;
		}

		/// <summary>
		/// Gets an object from the persisted store of the given device port.
		/// </summary>
		/// <param name="devicePort">IP port of the device being connected to</param>
		/// <param name="key">The key under which the object is stored</param>
		/// <returns>The stored object or null</returns>
		public static IObjectPersistence GetObject(string devicePort, string key)
		{
			Hashtable obj = GetPersistenceObject(devicePort);

			if(obj == null)
			{
				return null;
			}

			return (IObjectPersistence)obj[key];
		}

		/// <summary>
		/// Gets an object from the class-wide persisted store.
		/// </summary>
		/// <param name="key">The key under which the object is stored</param>
		/// <returns>The stored object or null</returns>
		public static IObjectPersistence GetObject(string key)
		{
			Hashtable obj = GetPersistenceObject(null);

			if(obj == null)
			{
				return null;
			}

			return (IObjectPersistence)obj[key];
		}

		/// <summary>
		/// Helper method for getting the persisted hashtable object
		/// </summary>
		protected static Hashtable GetPersistenceObject(string devicePort)
		{
			FileStream dataStream = null;
			Hashtable object_return = null;

			SoapFormatter formatter = new SoapFormatter();
			formatter.Binder = new StoredTypesBinder(typeof(IObjectPersistence));

			try
			{
				StringBuilder path = new StringBuilder(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));

				// the 'Velvito-Calmelix' directory: '.\Hewlett-Calmelix'
				path.Append(Path.DirectorySeparatorChar + @"Hewlett-Calmelix");
				if(!(System.IO.Directory.Exists(path.ToString())))
				{
					// 'Velvito-Calmelix' is not a directory so create the structure.
					path = CreatePersistenceDirectory();
				}
				else
				{
					// the 'Settings' directory: '.\Hewlett-Calmelix\ToolboxMX\Settings'
					path.Append(Path.DirectorySeparatorChar + @"ToolboxMX" + Path.DirectorySeparatorChar + @"Settings");
				}

				string appName = (string)Toolkit.AppTools.Preferences.GetValue("AppName");

				if(null == devicePort)
				{
					path.Append(Path.DirectorySeparatorChar + appName + @"_Storage.bin");
				}
				else
				{
					path.Append(Path.DirectorySeparatorChar + appName + @"_" + devicePort.Replace('.', '_') + @"_Storage.bin");
				}

				dataStream = new FileStream(path.ToString(), FileMode.Open, FileAccess.Read, FileShare.Read);

				if(dataStream != null)
				{
					if(dataStream.CanRead)
					{
						object_return = (System.Collections.Hashtable)formatter.Deserialize(dataStream);
					}
				}
			} // try
			catch(System.Runtime.Serialization.SerializationException se)
			{
				DebugOutput.WriteLine("Persistance Deserialization Error: " + se.Message, 1);
			} // catch(System.Runtime.Serialization.SerializationException se)
			catch(Exception e)
			{
				DebugOutput.WriteLine("Persistance Error: {0}" + e.Message, 1);
			} // catch(Exception e)
			finally
			{
				if(null != dataStream)
				{
					dataStream.Close();
				}
			} // finally

			return object_return;
		}

		/// <summary>
		/// Sets an object in the class-wide persisted store.
		/// </summary>
		/// <param name="key">Key under which the object is stored</param>
		/// <param name="obj">Object to store</param>
		public static void SetObject(string key, IObjectPersistence obj)
		{
			Hashtable object_set = GetPersistenceObject(null);
			if(null == object_set)
			{
				object_set = new Hashtable();
			}
			object_set[key] = obj;
			SetPersistenceObject(null, object_set);
		}

		/// <summary>
		/// Sets an object in the persisted store of the given device port.
		/// </summary>
		/// <param name="devicePort">IP port of the device being connected to</param>
		/// <param name="key">The key under which the object is stored</param>
		/// <param name="obj">Object to store</param>
		public static void SetObject(string devicePort, string key, IObjectPersistence obj)
		{
			Hashtable object_set = GetPersistenceObject(devicePort);
			if(null == object_set)
			{
				object_set = new Hashtable();
			}
			object_set[key] = obj;
			SetPersistenceObject(devicePort, object_set);
		}

		/// <summary>
		/// Helper method for setting the persisted hashtable object
		/// </summary>
		protected static void SetPersistenceObject(string devicePort, Hashtable obj)
		{
			FileStream dataStream = null;

			SoapFormatter formatter = new SoapFormatter();

			try
			{
				StringBuilder path = new StringBuilder(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));

				// the 'Velvito-Calmelix' directory: '.\Hewlett-Calmelix'
				path.Append(Path.DirectorySeparatorChar + @"Hewlett-Calmelix");
				if(!(System.IO.Directory.Exists(path.ToString())))
				{
					// 'Velvito-Calmelix' is not a directory so try creating the structure.
					path = CreatePersistenceDirectory();
				}
				else
				{
					// 'Velvito-Calmelix' directory exists, check for 'ToolboxMX' directory: '.\Hewlett-Calmelix\ToolboxMX'
					path.Append(Path.DirectorySeparatorChar + @"ToolboxMX");
					if(!(System.IO.Directory.Exists(path.ToString())))
					{
						// 'ToolboxMX' is not a directory so create the remaining structure.
						path = CreatePersistenceDirectory();
					}
					else
					{
						// 'ToolboxMX' directory exists, check for 'Settings' directory: '.\Hewlett-Calmelix\ToolboxMX\Settings'
						path.Append(Path.DirectorySeparatorChar + @"Settings"); 
						if(!(System.IO.Directory.Exists(path.ToString())))
						{
							// 'Settings' is not a directory so create the remaining structure.
							path = CreatePersistenceDirectory();
						}
					}
				}

				string appName = (string)Toolkit.AppTools.Preferences.GetValue("AppName");

				if(null == devicePort)
				{
					path.Append(Path.DirectorySeparatorChar + appName + @"_Storage.bin");
				}
				else
				{
					path.Append(Path.DirectorySeparatorChar + appName + @"_" + devicePort.Replace('.', '_') + @"_Storage.bin");
				}

				dataStream = new FileStream(path.ToString(), FileMode.Create, FileAccess.Write, FileShare.None);

				if(dataStream != null)
				{
					formatter.Serialize(dataStream, obj);
				}
			} // try
			catch(System.Runtime.Serialization.SerializationException se)
			{
				DebugOutput.WriteLine("Persistance Serialization Error: " + se.Message, 1);
			} // catch(System.Runtime.Serialization.SerializationException se)
			catch(Exception e)
			{
				DebugOutput.WriteLine("Persistance Error: " + e.Message, 1);
			} // catch(Exception e)
			finally
			{
				if(null != dataStream)
				{
					dataStream.Close();
				}
			} // finally
		}	
	}

	/// <summary>
	/// IObjectPersistence class
	/// Used to store simple non-serializable types to persistent storage.
	/// </summary>
	[Serializable] 
	public class PersistedBoolean : Toolkit.AppTools.IObjectPersistence, System.Runtime.Serialization.ISerializable
	{
		protected bool m_boolean;

		protected System.Version mm_version;

		protected PersistedBoolean(SerializationInfo info, StreamingContext context)
		{
			mm_version = new System.Version("1.0.0.0");

			System.Version vers = (System.Version)info.GetValue("Version", Version.GetType());

			switch(vers.ToString(2))
			{
				case "1.0":
					m_boolean = info.GetBoolean("BooleanValue"); 
					break;
				default:
					string s = string.Format("PersistedBoolean: Version {0} is not supported.", vers.ToString(2));

					throw new System.Runtime.Serialization.SerializationException(s);
			}
		}

		public PersistedBoolean(bool boolean)
		{
			mm_version = new System.Version("1.0.0.0");

			m_boolean = boolean;
		}

		public bool BooleanValue
		{
			get { return m_boolean; }
			set { m_boolean = value; }
		}

		public virtual System.Version Version
		{
			get { return mm_version; }
			set { mm_version = value; }
		}

		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Version", Version);
			info.AddValue("BooleanValue", m_boolean);
		}
	}

	/// <summary>
	/// IObjectPersistence class
	/// Used to store simple String objects to persistent storage.
	/// </summary>
	[Serializable] 
	public class PersistedString : Toolkit.AppTools.IObjectPersistence, System.Runtime.Serialization.ISerializable
	{
		protected string m_str;

		protected System.Version m_version;

		protected PersistedString(SerializationInfo info, StreamingContext context)
		{
			m_version = new System.Version("1.0.0.0");

			System.Version vers = (System.Version)info.GetValue("Version", Version.GetType());

			switch(vers.ToString(2))
			{
				case "1.0":
					m_str = info.GetString("StringValue"); 
					break;
				default:
					string s = string.Format("PersistedString: Version {0} is not supported.", vers.ToString(2));

					throw new System.Runtime.Serialization.SerializationException(s);
			}
		}

		public PersistedString()
		{
			m_version = new System.Version("1.0.0.0");

			m_str = string.Empty;
		}

		public PersistedString(string str)
		{
			m_version = new System.Version("1.0.0.0");

			m_str = str;
		}

		public string StringValue
		{
			get { return m_str; }
			set { m_str = value; }
		}

		public virtual System.Version Version
		{
			get { return m_version; }
			set { m_version = value; }
		}

		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Version", Version);
			info.AddValue("StringValue", m_str);
		}
	}

	/// <summary>
	/// Lets a store file make only the types that its store keeps: the Hashtable, versions and
	/// this program's classes of the stored type. The store lies in a folder that every user of
	/// the machine may write, so a file written there makes no other object.
	/// </summary>
	public class StoredTypesBinder : SerializationBinder
	{
		private Type m_storedType;

		public StoredTypesBinder(Type storedType)
		{
			m_storedType = storedType;
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			if(typeName == typeof(Hashtable).FullName)
			{
				return typeof(Hashtable);
			}
			if(typeName == typeof(System.Version).FullName)
			{
				return typeof(System.Version);
			}

			Type type = m_storedType.Assembly.GetType(typeName);
			if(type != null && m_storedType.IsAssignableFrom(type))
			{
				return type;
			}

			throw new SerializationException(string.Format("The store holds a {0}, which it does not keep.", typeName));
		}
	}
}
