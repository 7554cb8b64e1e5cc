/*
 * Reads values from an XML document whose root element must be SerializedRoot; each key is a child
 * element holding text for simple values, or nested elements for drawing types, collections and
 * ISerialize objects. m_Node works as a cursor: keys are looked up as children of the current
 * node. Read, ReadCollection and the private Read each move the cursor down and restore it in a
 * finally block, so nested Deserialize calls see their own members and the caller's position
 * survives exceptions. Because keys are found by name, the order of reads does not matter, and
 * KeyNameExists allows optional keys.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Resources = Galtarix.Eclipse.Toolkit.Resources;

namespace Galtarix.Eclipse.Toolkit
{
    public class TextDeserializer : Deserializer
    {
        private TextDeserializer(TextReader textReader)
        {
            try
            {
                // Fixing the separators means "3.5" parses as three and a half even when the
                // machine's culture uses a comma as its decimal mark.
                m_CultureInfo.NumberFormat.NumberDecimalSeparator = m_NumberDecimalSeparator;
                m_CultureInfo.NumberFormat.NumberGroupSeparator = m_NumberGroupSeparator;

                m_Document = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as a referenced
                // DTD.
                m_Document.XmlResolver = null;
                m_Document.Load(textReader);
                m_Node = m_Document.DocumentElement;

                // The root element is checked here so that a wrong file fails at construction
                // rather than on the first missing key.
                if(m_Node.Name != "SerializedRoot")
                    throw new ToolkitException(this, Resources.UnexpectedDocumentElementReaderException, m_Node.Name, "SerializedRoot");
            }
            catch(Exception exception)
            {
                // Every failure, including the root check above, becomes a SerializationException,
                // so ReadFile(TextReader) passes it on unchanged.
                throw new SerializationException(this, exception, Resources.FailureReadingDataException);
            }
        }

        public TextDeserializer(String fileName)
        {
            try
            {
                m_CultureInfo.NumberFormat.NumberDecimalSeparator = m_NumberDecimalSeparator;
                m_CultureInfo.NumberFormat.NumberGroupSeparator = m_NumberGroupSeparator;

                m_Document = new XmlDocument();
                m_Document.XmlResolver = null;
                m_Document.Load(fileName);
                m_Node = m_Document.DocumentElement;

                if(m_Node.Name != "SerializedRoot")
                    throw new ToolkitException(this, Resources.UnexpectedDocumentElementFileException, fileName, m_Node.Name, "SerializedRoot");
            }
            catch(Exception exception)
            {
                // ExceptionHandler throws, so no partly built instance is returned to the caller.
                ExceptionHandler(exception, fileName);
            }
        }

        public static T ReadFile<T>(TextReader textReader, string keyName)
        {
            try
            {
                // The TextReader is not closed here; it stays with the caller.
                TextDeserializer textDeserializer = new TextDeserializer(textReader);
                return textDeserializer.Read<T>(keyName);
            }
            catch(SerializationException)
            {
                throw;
            }
            catch(Exception exception)
            {
                throw new SerializationException(null, exception, Resources.FailureReadingDataException);
            }
        }

        public static T ReadFile<T>(string fileName, string keyName)
        {
            try
            {
                TextDeserializer textDeserializer = new TextDeserializer(fileName);
                return textDeserializer.Read<T>(keyName);
            }
            catch(SerializationException)
            {
                throw;
            }
            catch(Exception exception)
            {
                ExceptionHandler(exception, fileName);
                return default(T);
            }
        }

        public static void ReadFile(string fileName, string keyName, DeserializeMethod deserializeMethod)
        {
            try
            {
                TextDeserializer textDeserializer = new TextDeserializer(fileName);
                textDeserializer.Read(keyName, deserializeMethod);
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

        public bool KeyNameExists(string keyName)
        {
            return GetKeyNode(keyName) != null;
        }

        public override void Read(string keyName, DeserializeMethod deserializeMethod)
        {
            // The node is looked up before the cursor moves, so a missing key is reported against
            // the current parent.
            XmlNode node = GetRequiredKeyNode(keyName);
            XmlNode oldNode = m_Node;
            try
            {
                m_Node = node;
                deserializeMethod(this);
            }
            finally
            {
                // Restored even if the delegate throws, so the caller's later reads resolve
                // against the right parent.
                m_Node = oldNode;
            }
        }

        public override object Read(string keyName, Type type)
        {
            return Read(GetRequiredKeyNode(keyName), type);
        }
        
        public void ReadChildren(DeserializeChildMethod deserializeChildMethod)
        {
            // Visits the current node's children in document order.
            IEnumerator enumerator = m_Node.ChildNodes.GetEnumerator();

            // The enumerator is disposed only if it implements IDisposable; using accepts the null
            // that the as cast gives otherwise.
            using(enumerator as IDisposable)
            {
                while(enumerator.MoveNext())
                {
                    XmlNode node = (XmlNode) enumerator.Current;
                    // node is declared inside the loop, so each lambda captures its own child. The
                    // callback chooses the type for each child, typically from its name.
                    deserializeChildMethod(node.Name, type => Read(node, type));
                }
            }
        }

        public override Collection ReadCollection<Collection, T>(string keyName)
        {
            XmlNode saveNode = m_Node;
            try
            {
                m_Node = GetRequiredKeyNode(keyName);

                // The layout is <Key><Collection>…</Collection><Items><I0/><I1/>…</Items></Key>,
                // and the literal text "null" marks a null collection.
                string className = Read<string>("Collection");
                if(className == "null")
                    return null;

                m_Node = GetKeyNode("Items");
                Collection collection = Activator.CreateInstance<Collection>();
                int expectedIndex = 0;
                foreach(XmlNode node in m_Node.ChildNodes)
                {
                    // Items must be named I0, I1, I2 and so on, in order. For example, I0 followed
                    // by I2 throws, reporting the expected index I1.
                    string index = "I" + expectedIndex++;
                    if(node.Name != index)
                        throw new ToolkitException(this, Resources.DeserializeUnexpectedIndexException, m_Node.Name, index);

                    // Each item goes through the private Read, so it may itself be a nested object
                    // or drawing type.
                    collection.Add((T) Read(node, typeof(T)));
                }
                return collection;
            }
            finally
            {
                // Restores the caller's cursor after both the Collection lookup and the Items
                // lookup.
                m_Node = saveNode;
            }
        }

        private object Read(XmlNode node, Type type)
        {
            XmlNode saveNode = m_Node;
            try
            {
                // Moving the cursor here lets the keyed reads below, such as Read<int>("Width"),
                // look inside this node.
                m_Node = node;
                if(type == typeof(string))
                    return node.InnerText;

                if(type == typeof(int))
                    return int.Parse(node.InnerText, m_CultureInfo);

                if(type == typeof(uint))
                    return uint.Parse(node.InnerText, m_CultureInfo);

                if(type == typeof(long))
                    return Int64.Parse(node.InnerText, m_CultureInfo);

                // bool.Parse needs no culture; it accepts "True" or "False" in any letter case.
                if(type == typeof(bool))
                    return bool.Parse(node.InnerText);

                if(type.IsEnum)
                    return Enum.Parse(type, node.InnerText);

                if(type == typeof(float))
                    return float.Parse(node.InnerText, m_CultureInfo);

                if(type == typeof(double))
                    return double.Parse(node.InnerText, m_CultureInfo);

                if(type == typeof(char))
                    return char.Parse(node.InnerText);

                if(type == typeof(byte))
                    return byte.Parse(node.InnerText, m_CultureInfo);

                if(type == typeof(Size))
                    return new Size(Read<int>("Width"), Read<int>("Height"));

                if(type == typeof(Point))
                    return new Point(Read<int>("X"), Read<int>("Y"));

                // Location and Size are nested elements, and each is parsed by a recursive call to
                // this method.
                if(type == typeof(Rectangle))
                    return new Rectangle(Read<Point>("Location"), Read<Size>("Size"));

                if (type == typeof(Font))
                {
                    // Each field is found by its key, so the child elements may appear in any
                    // order.
                    Font font = new Font(Read<string>("Name"), Read<float>("Size"), Read<FontStyle>("Style"), Read<GraphicsUnit>("Unit"), Read<byte>("GdiCharSet"), Read<bool>("GdiVerticalFont"));
                    return font;
                }

                if (type == typeof(Guid))
                    return new Guid(node.InnerText);

                if (type == typeof(DateTime))
                    return DateTime.FromBinary(Int64.Parse(node.InnerText));

                // The null marker is checked only after every simple type, so it is recognised
                // only for composite and nullable types. The marker's text is read and discarded.
                if(GetKeyNode("null") != null)
                {
                    Read<string>("null");
                    return null;
                }
                // Unwrapped after the null check, so an int? node with a <null> child gives null
                // and one with text "5" gives 5.
                if(Serializer.IsNullableType(type))
                    return Read(node, type.GetGenericArguments()[0]);

                // The node must hold a Class child equal to the type's short Name (no namespace),
                // a Version child and a Members child.
                if(Array.IndexOf(type.GetInterfaces(), typeof(ISerialize)) >= 0)
                {
                    string className = Read<string>("Class");
                    if(className != type.Name)
                        throw new ToolkitException(this, Resources.ObjectIsWrongClassTypeException, className, type.Name);

                    int version = Read<int>("Version");
                    ISerialize obj = (ISerialize) Activator.CreateInstance(type);
                    // Data newer than the class is refused; older versions are passed to
                    // Deserialize.
                    if(obj.ClassVersion < version)
                        throw new DeserializationVersionMismatchException(this, className, obj.ClassVersion, version);

                    // The cursor moves into Members so the object's keyed reads resolve there; the
                    // finally block below restores it.
                    m_Node = GetRequiredKeyNode("Members");
                    obj.Deserialize(this, version);
                    return obj;
                }
                throw new ToolkitException(this, Resources.DeserializeObjectTypeNotSupportedException, type.Name);
            }
            finally
            {
                m_Node = saveNode;
            }
        }

        private XmlNode GetRequiredKeyNode(string keyName)
        {
            XmlNode node = GetKeyNode(keyName);
            // The message names both the missing key and the node that was searched.
            if(node == null)
                throw new ToolkitException(this, Resources.DeserializeCannotFindRequiredNodeException, keyName, m_Node.Name);

            return node;
        }

        private XmlNode GetKeyNode(string keyName)
        {
            // keyName is evaluated as an XPath expression relative to m_Node; a plain name selects
            // the first child element with that name.
            return m_Node.SelectSingleNode(keyName);
        }

        private XmlDocument  m_Document;
        /// <summary>
        /// The current parent for keyed lookups; it starts at the document root.
        /// </summary>
        private XmlNode m_Node;
        /// <summary>
        /// All parsing that takes a culture uses this instance, with its separators set in the
        /// constructors.
        /// </summary>
        private CultureInfo m_CultureInfo = new CultureInfo("EN-US");
        private string m_NumberDecimalSeparator = ".";
        private string m_NumberGroupSeparator = ",";
    }
}
