// Stand-in for the Office core interop types (Microsoft.Office.Core, office.dll): the tri-state, encoding,
// text-effect and screen-size enums and the document property collection the Word stand-in returns.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
        msoTriStateMixed = -2,
        msoTriStateToggle = -3
    }

    // Values are Windows code pages.
    public enum MsoEncoding
    {
        msoEncodingUnicodeLittleEndian = 1200,
        msoEncodingWestern = 1252,
        msoEncodingUSASCII = 20127,
        msoEncodingUTF8 = 65001
    }

    public enum MsoPresetTextEffect
    {
        msoTextEffectMixed = -2,
        msoTextEffect1 = 0,
        msoTextEffect2 = 1,
        msoTextEffect3 = 2
    }

    public enum MsoShapeType
    {
        msoAutoShape = 1,
        msoGroup = 6,
        msoLinkedPicture = 11,
        msoPicture = 13,
        msoTextEffect = 15,
        msoTextBox = 17
    }

    public enum MsoScreenSize
    {
        msoScreenSize544x376 = 0,
        msoScreenSize640x480 = 1,
        msoScreenSize720x512 = 2,
        msoScreenSize800x600 = 3,
        msoScreenSize1024x768 = 4,
        msoScreenSize1152x882 = 5,
        msoScreenSize1152x900 = 6,
        msoScreenSize1280x1024 = 7,
        msoScreenSize1600x1200 = 8,
        msoScreenSize1800x1440 = 9,
        msoScreenSize1920x1200 = 10
    }

    public class DocumentProperty
    {
        internal DocumentProperty(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    // Looked up by Word's property name ("Title", "Number of Pages", ...) or by WdBuiltInProperty value,
    // also late-bound through InvokeMember("Item").
    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> properties = new List<DocumentProperty>();
        private readonly Dictionary<int, string> namesById = new Dictionary<int, string>();

        internal void Add(int id, string name, object value)
        {
            this.properties.Add(new DocumentProperty(name, value));
            this.namesById[id] = name;
        }

        public int Count
        {
            get { return this.properties.Count; }
        }

        public DocumentProperty this[object index]
        {
            get
            {
                string name;
                if (index is string)
                {
                    name = (string)index;
                }
                else if (!this.namesById.TryGetValue(Convert.ToInt32(index), out name))
                {
                    throw new ArgumentException("No such document property: " + index);
                }
                var property = this.properties.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (property == null)
                {
                    throw new ArgumentException("No such document property: " + index);
                }
                return property;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.properties.GetEnumerator();
        }
    }
}
