/*
 * Writes object graphs as nested XML under keys. Serializer defines the write API. TextSerializer
 * builds an XmlDocument in memory, using m_Node as a cursor. Each Write appends an element named
 * by its key under the cursor, moves the cursor into that element for the content, and restores it
 * in a finally block, so nested calls produce nested elements. Nothing reaches disk until Close
 * saves the document and marks it closed. Failures are turned into SerializationException by
 * ExceptionHandler.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Galtarix.Eclipse.Toolkit
{
    public abstract class Serializer
    {
        public delegate void SerializeMethod(Serializer serializer);

        public abstract void Write(string keyName, SerializeMethod serializeMethod);
        public abstract void Write(string keyName, object obj);
        /// <summary>
        /// Collection must be a reference type that implements ICollection&lt;T&gt;. WriteList and
        /// WriteArray pass T explicitly, since it cannot be inferred from Collection alone.
        /// </summary>
        public abstract void WriteCollection<Collection, T>(string keyName, Collection collection) where Collection : class, System.Collections.Generic.ICollection<T>;
        public abstract void Close();

        public void WriteList<T>(string keyName, System.Collections.Generic.List<T> list)
        {
            WriteCollection<System.Collections.Generic.List<T>, T>(keyName, list);
        }

        public void WriteArray<T>(string keyName, T[] array)
        {
            WriteCollection<T[], T>(keyName, array);
        }

        /// <summary>
        /// Always throws, so a catch block that calls it never completes normally. The original
        /// exception and the file's full path go into the new exception.
        /// </summary>
        protected static void ExceptionHandler(Exception exc, string fileName)
        {
            throw new SerializationException(null, exc, Resources.SerializationFailureException, Path.GetFullPath(fileName));
        }

        /// <summary>
        /// True for Nullable&lt;int&gt;; false for int and for other generics such as
        /// List&lt;int&gt;.
        /// </summary>
        public static bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }

        /// <summary>
        /// GetInterfaces includes interfaces inherited from base types, so a subclass of an
        /// ISerialize implementer also returns true.
        /// </summary>
        public static bool IsISerialize(Type type)
        {
            return Array.IndexOf(type.GetInterfaces(), typeof(ISerialize)) >= 0;
        }
    }

    public class TextSerializer : Serializer, IDisposable
    {
        private bool m_Opened;
        private string m_FileName;
        private XmlDocument m_Document;
        private XmlNode m_Node;
        /// <summary>
        ///  represents US English
        /// </summary>
        private System.Globalization.CultureInfo m_CultureInfo = new System.Globalization.CultureInfo("EN-US");
        private string m_NumberDecimalSeparator = ".";
        private string m_NumberGroupSeparator = ",";
        public TextSerializer(string fileName)
        {
            try
            {
                m_CultureInfo.NumberFormat.NumberDecimalSeparator = m_NumberDecimalSeparator;
                m_CultureInfo.NumberFormat.NumberGroupSeparator = m_NumberGroupSeparator;

                // The constructor marks the serializer open. Close requires this flag, and opening
                // is possible only here.
                m_Opened = true;
                m_FileName = fileName;
                m_Document = new XmlDocument();
                m_Document.AppendChild(m_Document.CreateXmlDeclaration("1.0", "utf-8", null));
                m_Document.AppendChild(m_Document.CreateElement("SerializedRoot"));
                m_Node = m_Document.DocumentElement;
            }
            catch (Exception exc)
            {
                ExceptionHandler(exc, fileName);
            }
        }

        /// <summary>
        /// A one-shot write: one key, then Close saves the file. If Write throws, Close is skipped
        /// and no file is written. SerializationException is rethrown as-is so it is not wrapped a
        /// second time.
        /// </summary>
        public static void WriteFile(string fileName, string keyName, object obj)
        {
            try
            {
                TextSerializer serializer = new TextSerializer(fileName);
                serializer.Write(keyName, obj);
                serializer.Close();
            }
            catch (SerializationException)
            {
                throw;
            }
            catch (Exception exc)
            {
                ExceptionHandler(exc, fileName);
            }
        }

        public static void WriteFile(string fileName, string keyName, SerializeMethod serializeMethod)
        {
            try
            {
                TextSerializer serializer = new TextSerializer(fileName);
                serializer.Write(keyName, serializeMethod);
                serializer.Close();
            }
            catch (SerializationException)
            {
                throw;
            }
            catch (Exception exc)
            {
                ExceptionHandler(exc, fileName);
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// A serializer that is not open throws ToolkitException, which the catch below wraps like
        /// any other failure. Calling Close twice, or disposing after Close, therefore throws.
        /// </summary>
        public override void Close()
        {
            try
            {
                if (!m_Opened)
                {
                    throw new ToolkitException(this, Resources.SerializerCloseUnopenedException);
                }

                m_Document.Save(m_FileName);
                m_Opened = false;
                m_Document = null;
                m_Node = null;
            }
            catch (Exception exc)
            {
                ExceptionHandler(exc, m_FileName);
            }
        }

        public override void Write(string keyName, SerializeMethod serializeMethod)
        {
            // The cursor is saved so the callback's writes land inside the new key element, and
            // later sibling writes go back to the parent.
            XmlNode node = m_Node;

            try
            {
                m_Node = AppendKeyNode(keyName);
                serializeMethod(this);
            }
            finally
            {
                m_Node = node;
            }
        }

        public override void Write(string keyName, object obj)
        {
            XmlNode node = m_Node;

            try
            {
                m_Node = AppendKeyNode(keyName);

                // A null object becomes a child element named "null" with empty text, for example
                // <key><null></null></key>.
                if (obj == null)
                {
                    Write("null", string.Empty);
                    return;
                }

                // Types are matched exactly on the runtime type. A type not listed, such as
                // decimal or short, reaches the final branch and throws.
                Type objType = obj.GetType();

                if (objType == typeof(string) || 
                    objType == typeof(bool) || 
                    objType.IsEnum ||
                    objType == typeof(char) ||
                    objType == typeof(Guid))
                {
                    // These types use plain ToString: bool gives "True" or "False", and an enum
                    // gives its member name.
                    m_Node.AppendChild(m_Document.CreateTextNode(obj.ToString()));
                }
                else if (objType == typeof(int))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((Int32)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(UInt32))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((UInt32)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(long))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((Int64)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(float))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((float)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(double))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((double)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(Byte))
                {
                    m_Node.AppendChild(m_Document.CreateTextNode(((Byte)obj).ToString(m_CultureInfo)));
                }
                else if (objType == typeof(DateTime))
                {
                    // DateTime is stored as its ToBinary long, which keeps the Kind along with the
                    // ticks.
                    m_Node.AppendChild(m_Document.CreateTextNode(((DateTime)obj).ToBinary().ToString()));
                }
                else if (objType == typeof(Size))
                {
                    Size size = (Size)obj;
                    Write("Width", size.Width);
                    Write("Height", size.Height);
                }
                else if (objType == typeof(Point))
                {
                    Point point = (Point)obj;
                    Write("X", point.X);
                    Write("Y", point.Y);
                }
                else if (objType == typeof(Rectangle))
                {
                    // Composite values recurse. A Rectangle becomes Location (X, Y) and Size
                    // (Width, Height) child elements.
                    Rectangle rectangle = (Rectangle)obj;
                    Write("Location", rectangle.Location);
                    Write("Size", rectangle.Size);
                }
                else if (objType == typeof(Font))
                {
                    Font font = (Font)obj;
                    Write("Bold", font.Bold);
                    Write("Italic", font.Italic);
                    Write("Name", font.Name);
                    Write("Size", font.Size);
                    Write("Unit", font.Unit);
                    Write("Style", font.Style);
                    Write("GdiCharSet", font.GdiCharSet);
                    Write("GdiVerticalFont", font.GdiVerticalFont);
                }
                else if ((objType == typeof(ISerialize)) ||
                    (Array.IndexOf(objType.GetInterfaces(), typeof(ISerialize)) >= 0))
                {
                    ISerialize ISerializable = obj as ISerialize;
                    if (ISerializable != null)
                    {
                        // Class is the short type name, without namespace. The object's own fields
                        // are written by Serialize into a "Members" element, which follows Class
                        // and Version.
                        Write("Class", objType.Name);
                        Write("Version", ISerializable.ClassVersion);

                        m_Node = AppendKeyNode("Members");
                        ISerializable.Serialize(this);
                    }
                }
                else
                {
                    throw new ToolkitException(this, Resources.SerializerObjectTypeNotSupportedException, objType.Name);
                }
            }
            finally
            {
                m_Node = node;
            }
        }

        public override void WriteCollection<Collection, T>(string keyName, Collection collection)
        {
            XmlNode node = m_Node;

            try
            {
                m_Node = AppendKeyNode(keyName);

                // A null collection becomes <key><Collection>null</Collection></key>, with no
                // Items element.
                if (collection == null)
                {
                    Write("Collection", "null");
                    return;
                }

                // The collection is written as its type name, then an Items element. For a
                // List<int> holding 5 and 7, the output is
                // <Collection>List`1</Collection><Items><I0>5</I0><I1>7</I1></Items>.
                Write("Collection", typeof(Collection).Name);

                m_Node = AppendKeyNode("Items");

                int i = 0;
                foreach (T obj in collection)
                {
                    // Each item goes through Write(string, object), so item types must be among
                    // those that method supports.
                    Write("I" + i.ToString(), obj);
                    i++;
                }
            }
            finally
            {
                m_Node = node;
            }
        }

        XmlNode AppendKeyNode(string keyName)
        {
            // CreateElement throws XmlException if keyName is not a valid XML name, for example
            // one containing a space.
            return m_Node.AppendChild(m_Document.CreateElement(keyName));
        }
    }
}
