namespace Weltetra.WSFramework.StreamXmlProcessing
{
	using System;

    /// <summary>
    /// Данные по узлу
    /// </summary>
    public class LightXmlElement
	{
		private LightXmlAttributeCollection mAttributes;

        /// <summary>
        /// Локальное имя
        /// </summary>
		public string LocalName { get { return mLocalName; } }

        /// <summary>
        /// Uri пространства имен
        /// </summary>
		public string NamespaceUri { get { return mNamespaceUri; } }

        /// <summary>
        /// Атрибуты
        /// </summary>
		public LightXmlAttributeCollection Attributes { get { return mAttributes; } }

        /// <summary>
        /// Флаг того что узел пуст
        /// </summary>
		public bool IsEmpty { get { return mIsEmpty; } }

        private string mLocalName;
        private string mNamespaceUri;
        private bool mIsEmpty;

        /// <summary>
        /// Конструктор
        /// </summary>
        public LightXmlElement(string localName, string namespaceUri, bool isEmpty, LightXmlAttributeCollection attributes)
		{
			this.mLocalName = localName;
			// An empty namespace is stored as null, so NameEquals(name, null) matches elements
			// without a namespace, while passing "" does not.
			this.mNamespaceUri = string.IsNullOrEmpty(namespaceUri) ? null : namespaceUri;
			// The attribute collection is kept by reference, not copied.
			this.mAttributes = attributes;
			this.mIsEmpty = isEmpty;
		}

        /// <summary>
        /// Проверить имя
        /// </summary>
		public bool NameEquals(string localName, string namespaceUri)
		{
			// Both comparisons are ordinal and case-sensitive.
			return localName == mLocalName && namespaceUri == mNamespaceUri;
		}

        /// <summary>
        /// Проверить имя
        /// </summary>
		public bool NameEquals(string localName)
		{
			// The namespace is ignored, so same-named elements from different namespaces match.
			return (localName == mLocalName);
		}

		/// <summary>
		/// Returs localName
		/// </summary>
		public override string ToString()
		{
			return LocalName;
		}
	}
}
