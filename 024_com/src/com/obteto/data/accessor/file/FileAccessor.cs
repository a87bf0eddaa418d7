/*
 * Redeclares four DataAccessor members on top of AbstractDataAccessor, each returning null or
 * doing nothing. Because the base methods are not virtual, these hide them. Listing DataAccessor
 * again sends interface calls for these four members to this class.
 */
using System;
using java.util;
using java.lang;
using com.obteto.data.accessor;
using com.obteto.data.model;
using com.lorvidex.calendar;
namespace com.obteto.data.accessor.@file{
	
public class FileAccessor : com.obteto.data.accessor.AbstractDataAccessor, com.obteto.data.accessor.DataAccessor{

	public FileAccessor():base(){
	}

	public java.lang.String writeObject(java.lang.String resource, java.lang.String source, com.obteto.data.model.NormeZa normeZa){
		return null;
	}

	public java.lang.String[] writeObjects(java.lang.String resource, java.lang.String[] sources, com.obteto.data.model.NormeZa[] normeZaArray){
		return null;
	}

	public void deleteResource(java.lang.String resource){
	}

	public com.obteto.data.model.NormeZa readObject(java.lang.String resourceName, java.lang.String source, com.lorvidex.calendar.RangeURI range){
		return null;
	}
}
}
