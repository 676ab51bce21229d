/*
 * Keeps string settings in a hashtable and turns them into Base64 text and back. Serialize copies
 * each pair into a list of Entry objects, writes that list as XML into memory and Base64-encodes
 * the bytes. Deserialize decodes, reads the list and refills the cleared table. Both methods
 * swallow all exceptions, so a failure gives an empty string or an empty or partly filled table.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Ralvobex.ContentSharing.Plugin; 

namespace Ralvobex.ContentSharing.PluginHost
{
    public class RalvobexPluginConfig : IConfig
    {
        /// <summary>
        /// Public fields and a parameterless constructor let XmlSerializer write and rebuild each
        /// pair.
        /// </summary>
        public class Entry
        {
            public string Key;
            public string Value;

            public Entry()
            {
            }

            public Entry(string key, string value)
            {
                Key = key;
                Value = value;
            }
        }

        Hashtable htConfig;
        public RalvobexPluginConfig()
        {
            htConfig = new Hashtable();
        }


        public void Clear()
        {
            htConfig.Clear();
        }
        public void set(string key, string value)
        {
            // A null or empty key is ignored silently, but a null value is still stored under a
            // valid key.
            if (string.IsNullOrEmpty(key))
                return;

            htConfig[key] = value;
        }

        public string get(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            // Unknown keys return null from the Hashtable.
            return (string)htConfig[key];
        }

        public string this[string key]
        {
            get
            {
                return get(key);
            }
            set
            {
                set(key, value);
            }
        }

        public string Serialize()
        {
            try
            {
                List<Entry> items = new List<Entry>(htConfig.Count);

                foreach (DictionaryEntry itm in htConfig)
                {
                    items.Add(new Entry(itm.Key.ToString(), (string)itm.Value));
                }

                XmlSerializer serializer = new XmlSerializer(typeof(List<Entry>));

                MemoryStream ms = new MemoryStream();
                // Encoding.Unicode makes the XML UTF-16, and those bytes are what get
                // Base64-encoded.
                XmlTextWriter writer1 = new XmlTextWriter(ms, System.Text.Encoding.Unicode);
                serializer.Serialize(writer1, items);

                ms = (MemoryStream)(writer1.BaseStream);
                string cipher = Convert.ToBase64String(ms.ToArray());
                return cipher;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public void Deserialize(string xml)
        {
            try
            {
                // Clearing first means null, empty or undecodable input leaves an empty config
                // rather than the old values.
                htConfig.Clear();

                if (string.IsNullOrEmpty(xml))
                    return;

                XmlSerializer xmlserial = new XmlSerializer(typeof(List<Entry>));
                MemoryStream stream = new MemoryStream(Convert.FromBase64String(xml));
                List<Entry> items = (List<Entry>)xmlserial.Deserialize(stream);

                foreach (Entry itm in items)
                {
                    // Add throws on a duplicate key, and the catch swallows it, leaving only the
                    // entries added before that one.
                    htConfig.Add(itm.Key, itm.Value);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
