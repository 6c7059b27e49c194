/*
 * Read-only view over another dictionary. Lookups, enumeration, counting and copying go straight
 * to the wrapped instance, while every mutating member throws NotSupportedException. Only the
 * reference is stored, so changes made to the wrapped dictionary through other references show
 * through this view.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ObreVik
{
	public class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
	{
		private readonly IDictionary<TKey, TValue> m_Dictionary;

		/// <summary>
		/// A null source is rejected here, so no later call can meet a null field.
		/// </summary>
		public ReadOnlyDictionary(IDictionary<TKey, TValue> aDictionary)
		{
			if (aDictionary == null)
			{
				throw new ArgumentNullException("aDictionary");
			}

			m_Dictionary = aDictionary;
		}

		public void Add(TKey aKey, TValue aValue)
		{
			throw new NotSupportedException();
		}

		public bool ContainsKey(TKey aKey)
		{
			return m_Dictionary.ContainsKey(aKey);
		}

		public bool Remove(TKey aKey)
		{
			throw new NotSupportedException();
		}

		public bool TryGetValue(TKey aKey, out TValue aValue)
		{
			return m_Dictionary.TryGetValue(aKey, out aValue);
		}

		public TValue this[TKey aKey]
		{
			get { return m_Dictionary[aKey]; }
			// ReSharper disable once ValueParameterNotUsed
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Returns the wrapped dictionary's own key and value collections, so whether they can be
		/// changed depends on that dictionary.
		/// </summary>
		public ICollection<TKey> Keys
		{
			get { return m_Dictionary.Keys; }
		}

		public ICollection<TValue> Values
		{
			get { return m_Dictionary.Values; }
		}

		public void Add(KeyValuePair<TKey, TValue> aPair)
		{
			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains(KeyValuePair<TKey, TValue> aKeyValuePair)
		{
			return m_Dictionary.Contains(aKeyValuePair);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] aArray, int aArrayIndex)
		{
			m_Dictionary.CopyTo(aArray, aArrayIndex);
		}

		public bool Remove(KeyValuePair<TKey, TValue> aKeyValuePair)
		{
			throw new NotSupportedException();
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return m_Dictionary.GetEnumerator();
		}

		public int Count
		{
			get { return m_Dictionary.Count; }
		}

		/// <summary>
		/// Reports true even when the wrapped dictionary itself is writable.
		/// </summary>
		public bool IsReadOnly
		{
			get { return true; }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
