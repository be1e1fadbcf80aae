// Stand-in for Aspose.Words (paid library, not used here): built-in and custom document properties,
// read from the document's core/app/custom property parts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words.Properties
{
    public class DocumentProperty
    {
        internal DocumentProperty(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return this.Value == null ? string.Empty : this.Value.ToString();
        }
    }

    public class BuiltInDocumentProperties
    {
        public BuiltInDocumentProperties()
        {
            this.Author = this.Title = this.Subject = this.Comments = this.Category = this.Company = this.Keywords = this.Manager = string.Empty;
            this.LastSavedBy = string.Empty;
            this.Pages = 1;
            this.RevisionNumber = 1;
        }

        public string Author { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Comments { get; set; }
        public string Category { get; set; }
        public string Company { get; set; }
        public string Keywords { get; set; }
        public string Manager { get; set; }
        public string LastSavedBy { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastSavedTime { get; set; }
        public int Pages { get; set; }
        public int Words { get; set; }
        public int Characters { get; set; }
        public int RevisionNumber { get; set; }

        internal BuiltInDocumentProperties Clone()
        {
            return (BuiltInDocumentProperties)this.MemberwiseClone();
        }
    }

    public class CustomDocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> properties = new List<DocumentProperty>();

        public DocumentProperty Add(string name, object value)
        {
            var property = new DocumentProperty(name, value);
            this.properties.Add(property);
            return property;
        }

        public IEnumerator GetEnumerator()
        {
            return this.properties.GetEnumerator();
        }

        internal CustomDocumentProperties Clone()
        {
            var copy = new CustomDocumentProperties();
            foreach (var property in this.properties)
            {
                copy.Add(property.Name, property.Value);
            }
            return copy;
        }
    }
}
