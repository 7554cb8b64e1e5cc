/*
 * Abstract base for the binary and XML readers. Subclasses supply single-value reads,
 * delegate-driven reads and collection reads, and this class builds typed Read<T>, ReadList and
 * ReadArray on top of them. ExceptionHandler is how file-based reads report a failure.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    public abstract class Deserializer
    {
        public delegate object DeserializeObjectMethod(Type type);
        /// <summary>
        /// TextDeserializer.ReadChildren calls this with each child's name and a function that
        /// reads that child as whatever type the caller chooses.
        /// </summary>
        public delegate void DeserializeChildMethod(string keyName, DeserializeObjectMethod deserializeObjectMethod);
        public delegate void DeserializeMethod(Deserializer deserializer);

        public abstract void Read(string keyName, DeserializeMethod deserializeMethod);
        public abstract object Read(string keyName, Type type);
        public T Read<T>(string keyName)
        {
            // If the stored value was null and T is a non-nullable value type, this cast throws
            // NullReferenceException.
            return (T) Read(keyName, typeof(T));
        }

        public List<T> ReadList<T>(string keyName)
        {
            return ReadCollection<List<T>, T>(keyName);
        }

        public T[] ReadArray<T>(string keyName)
        {
            // Reads into a List first and then copies it; a null collection stays null instead of
            // becoming an empty array.
            List<T> temp = ReadCollection<List<T>, T>(keyName);

            if(temp != null)
                return temp.ToArray();
            else
                return null;
        }

        public abstract Collection ReadCollection<Collection, T>(string keyName) where Collection : class, ICollection<T>;

        protected static void ExceptionHandler(System.Exception exc, string fileName)
        {
            // Always throws, wrapping the original exception so the message names the full path
            // even when a relative path was given.
            throw new SerializationException(null, exc, Resources.DeserializationFailureException, Path.GetFullPath(fileName));
        }
    }
}
