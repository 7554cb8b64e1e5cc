/*
 * Writes values to a binary layout that BinaryDeserializer reads back in the same order. Each
 * value starts with a boolean null flag. ISerialize objects then write their ClassVersion followed
 * by whatever Serialize writes. Strings, enums, primitives and a set of System.Drawing types are
 * written as a fixed sequence of fields. Output builds up in a MemoryStream and reaches disk only
 * when Close writes all of its bytes; the static WriteFile methods call Close after Write succeeds
 * and Dispose afterwards. Key names are accepted but never written, so the reader depends on order
 * alone.
 */
using System;
using System.Drawing;
using System.IO;
using Resources = Galtarix.Eclipse.Toolkit.Resources;

namespace Galtarix.Eclipse.Toolkit
{
    public class BinarySerializer : Serializer, IDisposable
    {
        private BinarySerializer(string fileName)
        {
            // The stream is built in memory and saved by Close, so a failure while writing leaves
            // an existing file as it was.
            m_FileName = fileName;
            m_Stream = new MemoryStream();
            m_Writer = new BinaryWriter(m_Stream);
        }

        /// <summary>
        /// Only releases the writer and the memory stream; it does not save, so nothing reaches the
        /// file unless Close ran first.
        /// </summary>
        public void Dispose()
        {
            m_Writer.Close();
            m_Stream.Close();
        }

        public static void WriteFile(string fileName, string keyName, object obj)
        {
            try
            {
                using(BinarySerializer binarySerializer = new BinarySerializer(fileName))
                {
                    binarySerializer.Write(keyName, obj);
                    // Must run after Write and before the using block disposes the stream. If
                    // Write throws, this is skipped and the target file is not touched.
                    binarySerializer.Close();
                }
            }
            catch(SerializationException)
            {
                // Already-wrapped serialization failures are passed on unchanged; any other
                // exception goes to ExceptionHandler together with the file name.
                throw;
            }
            catch(Exception exception)
            {
                ExceptionHandler(exception, fileName);
            }
        }

        public static void WriteFile(string fileName, string keyName, SerializeMethod serializeMethod)
        {
            try
            {
                using(BinarySerializer binarySerializer = new BinarySerializer(fileName))
                {
                    binarySerializer.Write(keyName, serializeMethod);
                    binarySerializer.Close();
                }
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

        public override void Write(string keyName, SerializeMethod serializeMethod)
        {
            // The delegate writes through this serializer, so everything it writes lands in the
            // same stream, in call order.
            serializeMethod(this);
        }

        public override void Write(string keyName, Object obj)
        {
            // Every value gets this flag, including collection items and the members that
            // ISerialize objects write through this method.
            m_Writer.Write(obj == null);

            if(obj != null)
            {
                // GetType on a boxed Nullable<T> returns T, so a non-null int? is written exactly
                // like an int, which matches the reader unwrapping nullable types.
                Type type = obj.GetType();
                if(obj is ISerialize)
                {
                    ISerialize serializableClass = (ISerialize) obj;
                    // The version is written before the members so the reader can compare it with
                    // the class before calling Deserialize.
                    m_Writer.Write(serializableClass.ClassVersion);
                    serializableClass.Serialize(this); 
                }
                else if (type == typeof(String))
                    m_Writer.Write((String) obj);
                else if(type.IsEnum)
                    m_Writer.Write(obj.ToString());
                else if(type == typeof(int))
                    m_Writer.Write((int) obj);
                else if (type == typeof(uint))
                    m_Writer.Write((uint)obj);
                else if (type == typeof(long))
                    m_Writer.Write((long) obj);
                else if(type == typeof(bool))
                    m_Writer.Write((bool) obj);
                else if (type == typeof(float))
                    m_Writer.Write((float) obj);
                else if (type == typeof(double))
                    m_Writer.Write((double) obj);
                else if (type == typeof(char))
                    m_Writer.Write((char) obj);
                else if(type == typeof(byte))
                    m_Writer.Write((byte) obj);
                else if(type == typeof(Size))
                {
                    // Width is written before Height to match the reader's order.
                    Size size = (Size) obj;
                    m_Writer.Write(size.Width);
                    m_Writer.Write(size.Height);
                }
                else if(type == typeof(Point))
                {
                    Point point = (Point) obj;
                    m_Writer.Write(point.X);
                    m_Writer.Write(point.Y);
                }
                else if(type == typeof(Rectangle))
                {
                    // Written as X, Y, Width, Height, which is the same layout as a Point followed
                    // by a Size.
                    Rectangle rectangle = (Rectangle) obj;
                    m_Writer.Write(rectangle.X);
                    m_Writer.Write(rectangle.Y);
                    m_Writer.Write(rectangle.Width);
                    m_Writer.Write(rectangle.Height);
                }
                else if (type == typeof(Font))
                {
                    // These fields are in the order of the Font constructor arguments the reader
                    // uses. Style and Unit are stored as their enum names.
                    Font font = (Font) obj;
                    m_Writer.Write(font.Name);
                    m_Writer.Write(font.Size);
                    m_Writer.Write(font.Style.ToString());
                    m_Writer.Write(font.Unit.ToString());
                    m_Writer.Write(font.GdiCharSet);
                    m_Writer.Write(font.GdiVerticalFont);
                }
                else if (type == typeof(Guid))
                    m_Writer.Write(obj.ToString());
                else if (type == typeof(DateTime))
                    m_Writer.Write(((DateTime) obj).ToBinary());
                else
                    throw new ToolkitException(this, Resources.SerializerObjectTypeNotSupportedException, type.Name);
            }
        }

        public override void WriteCollection<Collection, T>(string keyName, Collection collection)
        {
            // A null collection writes only the true flag and no count.
            m_Writer.Write(collection == null);
            if(collection != null)
            {
                // A list of two strings writes false, 2, and then for each item false followed by
                // the string.
                m_Writer.Write(collection.Count);
                foreach(T item in collection)
                    Write(String.Empty, item);
            }
        }

        /// <summary>
        /// Saves the written stream to the file.
        /// </summary>
        public override void Close()
        {
            // Flush pushes any buffered bytes into the MemoryStream so that ToArray sees all of
            // them.
            m_Writer.Flush();
            // WriteAllBytes creates the file or overwrites it in one call, using everything
            // written since construction.
            File.WriteAllBytes(m_FileName, ((MemoryStream)m_Stream).ToArray());
        }

        /// <summary>
        /// The target path is kept until Close needs it.
        /// </summary>
        private readonly string m_FileName;
        private readonly BinaryWriter m_Writer;
        private readonly Stream m_Stream;
    }
}
