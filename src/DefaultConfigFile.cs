/*
 * Keeps key/value settings in a list that round-trips through an XML file. FromFile deserializes a
 * new list, Save serializes the current one, and GetElementByKey searches it. The file methods
 * catch every exception. They report failure only by a null or false result, plus a static message
 * that all instances share.
 */
namespace quabeVan
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlInclude lets the serializer handle DefaultConfigFileElement items stored in this untyped
    /// ArrayList.
    /// </summary>
    [Serializable, XmlInclude(typeof(DefaultConfigFileElement)), DefaultMember("Item")]
    public class quabeVanConfigFile : ArrayList
    {
        /// <summary>
        /// A later success leaves this unchanged, so it can describe an older failure.
        /// </summary>
        private static string m_lastErrorMessage;

        static quabeVanConfigFile()
        {
            m_lastErrorMessage = "";
        }

        public quabeVanConfigFile()
        {
        }

        /// <summary>
        /// Returns null on a missing file or malformed XML. The serializer is created outside the
        /// try, so errors there propagate instead.
        /// </summary>
        public static quabeVanConfigFile FromFile(string filename)
        {
            StreamReader reader = null;
            quabeVanConfigFile file = null;
            XmlSerializer serializer = null;
            serializer = new XmlSerializer(typeof(quabeVanConfigFile));
            try
            {
                reader = File.OpenText(filename);
                file = (quabeVanConfigFile) serializer.Deserialize(reader);
                return file;
            }
            catch (Exception exception)
            {
                m_lastErrorMessage = exception.Message;
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns the first element whose Key matches exactly (case-sensitive), so with duplicate
        /// keys the earliest wins. Returns null when none match or the list is empty.
        /// </summary>
        public DefaultConfigFileElement GetElementByKey(string key)
        {
            foreach (DefaultConfigFileElement current in this)
            {
                if (current.Key == key)
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites any existing file, and returns false and records the message on failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save(string filename)
        {
            StreamWriter writer = null;
            XmlSerializer serializer = new XmlSerializer(typeof(quabeVanConfigFile));
            try
            {
                writer = File.CreateText(filename);
                serializer.Serialize(writer, this);
                return true;
            }
            catch (Exception exception)
            {
                m_lastErrorMessage = exception.Message;
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public static string LastErrorMessage
        {
            get
            {
                return m_lastErrorMessage;
            }
        }
    }

    /// <summary>
    /// XmlSerializer uses the parameterless constructor and both public properties to rebuild each
    /// entry.
    /// </summary>
    public class DefaultConfigFileElement
    {
        private string m_key;
        private string m_value;

        public DefaultConfigFileElement()
        {
        }

        public DefaultConfigFileElement(string key, string value)
        {
            this.m_key = key;
            this.m_value = value;
        }

        public string Key
        {
            get
            {
                return this.m_key;
            }
            set
            {
                this.m_key = value;
            }
        }

        public string Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                this.m_value = value;
            }
        }
    }
}
