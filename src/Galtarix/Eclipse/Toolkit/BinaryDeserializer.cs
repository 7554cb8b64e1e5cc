/*
 * Reads values back from a binary file in the layout BinarySerializer writes: a boolean null flag
 * first, then for ISerialize objects a version int and their members, and for strings, enums,
 * primitives and a set of System.Drawing types a fixed run of fields. The static ReadFile methods
 * open the file, pass the reader to Read, and send any failure other than SerializationException
 * to ExceptionHandler, which throws it again wrapped with the file's full path. Key names are
 * accepted but never used, so values must be read in exactly the order they were written.
 */
using System;
using System.Drawing;
using System.IO;
using Resources = Galtarix.Eclipse.Toolkit.Resources;

namespace Galtarix.Eclipse.Toolkit
{
    public class BinaryDeserializer : Deserializer, IDisposable
    {
        private BinaryDeserializer(string fileName)
        {
            // FileShare.Read lets other readers open the same file while this one holds it, but
            // blocks writers until Dispose.
            m_Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            m_Reader = new BinaryReader(m_Stream);
        }

        /// <summary>
        /// The using blocks in ReadFile rely on this to release the file handle even when a read
        /// throws part way through.
        /// </summary>
        public void Dispose()
        {
            m_Reader.Close();
            m_Stream.Close();
        }

        public static T ReadFile<T>(string fileName, string keyName)
        {
            try
            {
                using(BinaryDeserializer binaryDeserializer = new BinaryDeserializer(fileName))
                    return binaryDeserializer.Read<T>(keyName);
            }
            catch(SerializationException)
            {
                // A SerializationException already carries its message and file context, so it
                // passes through instead of being wrapped a second time.
                throw;
            }
            catch(Exception exception)
            {
                ExceptionHandler(exception, fileName);
                // Never reached, because ExceptionHandler always throws; C# still requires a
                // return value on this path.
                return default(T);
            }
        }

        public static void ReadFile(string fileName, string keyName, DeserializeMethod deserializeMethod)
        {
            try
            {
                using(BinaryDeserializer binaryDeserializer = new BinaryDeserializer(fileName))
                    binaryDeserializer.Read(keyName, deserializeMethod);
            }
            catch(SerializationException)
            {
                throw;
            }
            catch(Exception exception)
            {
                ExceptionHandler(exception, fileName);
            }
        }

        public override void Read(string keyName, DeserializeMethod deserializeMethod)
        {
            // The delegate reads through this same reader, so its reads continue from the current
            // position in the file.
            deserializeMethod(this);
        }

        public override object Read(string keyName, Type type)
        {
            // True means the value was null when written, and no further bytes belong to it.
            if(m_Reader.ReadBoolean())
                return null;

            // The null flag has already ruled out null, so a Nullable<int> is read as a plain int.
            if(Serializer.IsNullableType(type))
                type = type.GetGenericArguments()[0];

            if(Serializer.IsISerialize(type))
            {
                // The version comes before the members so the class can be checked before anything
                // else is read.
                int dataVersion = m_Reader.ReadInt32();
                // Activator.CreateInstance needs a public parameterless constructor on the type.
                ISerialize obj = (ISerialize) Activator.CreateInstance(type);
                // Data newer than the class is refused. Older data reaches Deserialize together
                // with its version, so the class can read older layouts.
                if(obj.ClassVersion < dataVersion)
                    throw new DeserializationVersionMismatchException(this, type.Name, obj.ClassVersion, dataVersion);

                obj.Deserialize(this, dataVersion);
                return obj;
            }
            if(type == typeof(string))
                return m_Reader.ReadString();

            // Enums are stored by member name, so renaming a member breaks old files but changing
            // its numeric value does not.
            if(type.IsEnum)
                return Enum.Parse(type, m_Reader.ReadString());

            if(type == typeof(int))
                return m_Reader.ReadInt32();

            if(type == typeof(uint))
                return m_Reader.ReadUInt32();

            if(type == typeof(long))
                return m_Reader.ReadInt64();

            if(type == typeof(bool))
                return m_Reader.ReadBoolean();

            if(type == typeof(float))
                return m_Reader.ReadSingle();

            if(type == typeof(double))
                return m_Reader.ReadDouble();

            if (type == typeof(char))
                return m_Reader.ReadChar();

            if(type == typeof(byte))
                return m_Reader.ReadByte();

            if (type == typeof(Size))
                return new Size(m_Reader.ReadInt32(), m_Reader.ReadInt32());

            if(type == typeof(Point))
                return new Point(m_Reader.ReadInt32(), m_Reader.ReadInt32());

            // Four ints in the order X, Y, Width, Height, the same order BinarySerializer writes
            // them.
            if (type == typeof(Rectangle))
                return new Rectangle(new Point(m_Reader.ReadInt32(), m_Reader.ReadInt32()), new Size(m_Reader.ReadInt32(), m_Reader.ReadInt32()));

            // C# evaluates arguments from left to right, so the reads happen in the same order as
            // the fields were written: name, size, style name, unit name, charset byte, vertical
            // flag.
            if(type == typeof(Font))
                return new Font(m_Reader.ReadString(), m_Reader.ReadSingle(), (FontStyle) Enum.Parse(typeof(FontStyle), m_Reader.ReadString()), (GraphicsUnit) Enum.Parse(typeof(GraphicsUnit), m_Reader.ReadString()), m_Reader.ReadByte(), m_Reader.ReadBoolean());

            if(type == typeof(Guid))
                return new Guid(m_Reader.ReadString());

            // FromBinary restores the value from the ToBinary form, which also keeps the
            // DateTime's Kind.
            if(type == typeof(DateTime))
                return DateTime.FromBinary(m_Reader.ReadInt64());

            throw new ToolkitException(this, Resources.DeserializeObjectTypeNotSupportedException, type.Name);
        }

        public override Collection ReadCollection<Collection, T>(string keyName)
        {
            if(m_Reader.ReadBoolean())
                return null;
            else
            {
                // The count follows the collection's null flag. For example, false, 2 means two
                // items follow, and each item has its own null flag that Read consumes.
                int count = m_Reader.ReadInt32();

                Collection collection = Activator.CreateInstance<Collection>();
                for(int i = 0; i < count; i++)
                    collection.Add((T) Read(String.Empty, typeof(T)));

                return collection;
            }
        }

        private readonly BinaryReader m_Reader;
        private readonly Stream m_Stream;
    }
}
