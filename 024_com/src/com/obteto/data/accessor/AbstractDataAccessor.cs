/*
 * Gives every DataAccessor operation a body that does no work: the read, write, aggregate and
 * listing methods return null, and the delete, create, connect and reopen methods return without
 * effect, whatever arguments they get. These methods are not virtual, so a subclass's method with
 * the same signature hides the one here rather than overriding it, and a call made through an
 * AbstractDataAccessor reference still reaches these bodies.
 */
using System;
using java.util;
using com.lorvidex.calendar;
using com.obteto.data.model;
using java.lang;
namespace com.obteto.data.accessor{
	/**
     * Abstract implementation of the data accessor interface - leverages some utility methods commonly used in all implementations of the data accessor interface
     */
public abstract class AbstractDataAccessor : com.obteto.data.accessor.DataAccessor{

	public AbstractDataAccessor(){
	}

	/// <summary>
	/// Returns null for any resource, source and NormeZa, null arguments included.
	/// </summary>
	public java.lang.String writeObject(java.lang.String resource, java.lang.String source, com.obteto.data.model.NormeZa normeZa){
		return null;
	}

	public java.lang.String[] writeObjects(java.lang.String resource, java.lang.String[] sources, com.obteto.data.model.NormeZa[] normeZa){
		return null;
	}

	/// <summary>
	/// This overload takes one resource per source and returns null like the single-resource form,
	/// without checking that the arrays have the same length.
	/// </summary>
	public java.lang.String[] writeObjects(java.lang.String[] resource, java.lang.String[] sources, com.obteto.data.model.NormeZa[] normeZa){
		return null;
	}

	public com.obteto.data.model.NormeZa readObject(java.lang.String resource, java.lang.String source, com.lorvidex.calendar.RangeURI range){
		return null;
	}

	public com.obteto.data.model.NormeZa[] readObjects(java.lang.String[] resource, java.lang.String[] sources, com.lorvidex.calendar.RangeURI range){
		return null;
	}

	public void deleteObject(java.lang.String resource, java.lang.String source){
	}

	public void deleteObjects(java.lang.String[] resource, java.lang.String[] sources){
	}

	/// <summary>
	/// Returns null whatever range and ignoreUnits are passed.
	/// </summary>
	public com.obteto.data.model.NormeZa aggregateObjects(java.lang.String[] resource, java.lang.String[] sources, com.lorvidex.calendar.RangeURI range, bool ignoreUnits){
		return null;
	}

	public java.lang.String[] getAllAvailableResources(){
		return null;
	}

	public void createResource(java.lang.String resource){
	}

	public void deleteResource(java.lang.String resource){
	}

	public void connect(java.util.Map configParams){
	}

	public void reopenResources(){
	}

	/// <summary>
	/// limit and offset are boxed Integers and may be null; neither is read, and the result is
	/// null.
	/// </summary>
	public java.lang.String[] getSourceListFromResource(java.lang.String resource, java.lang.String source, java.lang.Integer limit, java.lang.Integer offset){
		return null;
	}
}
}
