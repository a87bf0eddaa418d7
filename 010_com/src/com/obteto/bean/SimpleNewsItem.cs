/*
 * Exposes news-item fields (id, title, text, description, author, source, url, tags, timestamp,
 * created) through getters and fluent-style setters, but no field exists: each String and List
 * getter returns null, both long getters return 1, and every setter and addTag returns null.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class SimpleNewsItem
	{
		public SimpleNewsItem()
		{
		}

		public global::java.lang.String getId()
		{
			return null;
		}

		/// <summary>
		/// The timestamp passed in is not stored, so getTimestamp still returns 1 afterwards.
		/// </summary>
		public global::com.obteto.bean.SimpleNewsItem setTimestamp(long timestamp)
		{
			return null;
		}

		public long getTimestamp()
		{
			return 1L;
		}

		public global::com.obteto.bean.SimpleNewsItem setId(global::java.lang.String id)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setTags(global::java.util.List tags)
		{
			return null;
		}

		public global::java.lang.String getUrl()
		{
			return null;
		}

		public global::java.lang.String getAuthor()
		{
			return null;
		}

		public global::java.lang.String getDescription()
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setTitle(global::java.lang.String title)
		{
			return null;
		}

		public global::java.lang.String getText()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 regardless of any earlier setCreated call, the same constant getTimestamp
		/// returns, so the two values cannot be told apart.
		/// </summary>
		public long getCreated()
		{
			return 1L;
		}

		public global::com.obteto.bean.SimpleNewsItem setSource(global::java.lang.String source)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setAuthor(global::java.lang.String author)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setText(global::java.lang.String text)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setCreated(long created)
		{
			return null;
		}

		public global::java.util.List getTags()
		{
			return null;
		}

		/// <summary>
		/// Adds nothing, so getTags still returns null after this call, and a chained call on the
		/// null result would throw.
		/// </summary>
		public global::com.obteto.bean.SimpleNewsItem addTag(global::java.lang.String tag)
		{
			return null;
		}

		public global::java.lang.String getTitle()
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setUrl(global::java.lang.String url)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleNewsItem setDescription(global::java.lang.String description)
		{
			return null;
		}

		public global::java.lang.String getSource()
		{
			return null;
		}
	}
}
