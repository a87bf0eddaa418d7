/*
 * Serves the CubeActions calls for cubes and their parts (dimensions, dimension facts, dimension
 * filters and measurements): update, read and delete by id, and lookups by URI. No method keeps
 * state or calls another. Every method that returns a value returns null, and every void method
 * returns at once without throwing, so an update is not visible to a later get.
 */
using System;
using com.lorvidex.data;
using java.lang;
using java.util;

namespace com.obteto.cube
{
    public class CubeActionsService : CubeActions
    {
        public CubeActionsService() { }
        /// <summary>
        /// Returns null rather than the cube passed in, so a caller must not replace its own
        /// reference with the result. The batch form updateCubes also returns null, not an array
        /// matched to its input.
        /// </summary>
        public Cube updateCube(Cube p1) { return default(Cube); }
        public Cube[] updateCubes(Cube[] p1) { return default(Cube[]); }
        public Cube getCube(int p1) { return default(Cube); }
        public Cube[] getAllCubes() { return default(Cube[]); }
        /// <summary>
        /// Does nothing for any id, known or not, and throws nothing. The array forms accept null
        /// or empty arrays in the same way.
        /// </summary>
        public void deleteCube(int p1) { }
        public void deleteCubes(java.lang.Integer[] p1) { }
        public CubeDimension updateCubeDimension(CubeDimension p1) { return default(CubeDimension); }
        public CubeDimension[] updateCubeDimensions(CubeDimension[] p1) { return default(CubeDimension[]); }
        public CubeDimension getCubeDimension(int p1) { return default(CubeDimension); }
        public void deleteCubeDimension(int p1) { }
        public void deleteCubeDimensions(java.lang.Integer[] p1) { }
        public CubeDimensionFact updateCubeDimensionFact(CubeDimensionFact p1) { return default(CubeDimensionFact); }
        public CubeDimensionFact[] updateCubeDimensionFacts(CubeDimensionFact[] p1) { return default(CubeDimensionFact[]); }
        public CubeDimensionFact getCubeDimensionFact(int p1) { return default(CubeDimensionFact); }
        public void deleteCubeDimensionFact(int p1) { }
        public void deleteCubeDimensionFacts(java.lang.Integer[] p1) { }
        public CubeDimensionFilter updateCubeDimensionFilter(CubeDimensionFilter p1) { return default(CubeDimensionFilter); }
        public CubeDimensionFilter[] updateCubeDimensionFilters(CubeDimensionFilter[] p1) { return default(CubeDimensionFilter[]); }
        public CubeDimensionFilter getCubeDimensionFilter(int p1) { return default(CubeDimensionFilter); }
        public void deleteCubeDimensionFilter(int p1) { }
        public void deleteCubeDimensionFilters(java.lang.Integer[] p1) { }
        public CubeMeasurement updateCubeMeasurement(CubeMeasurement p1) { return default(CubeMeasurement); }
        public CubeMeasurement[] updateCubeMeasurements(CubeMeasurement[] p1) { return default(CubeMeasurement[]); }
        public CubeMeasurement getCubeMeasurement(int p1) { return default(CubeMeasurement); }
        public void deleteCubeMeasurement(int p1) { }
        public void deleteCubeMeasurements(java.lang.Integer[] p1) { }
        /// <summary>
        /// Returns null for any argument, so callers that build a report tree from ReportNode
        /// results need a null check.
        /// </summary>
        public ReportNode[] getCubeTree(java.lang.String p1) { return default(ReportNode[]); }
        public Cube getCubeForUri(java.lang.String p1) { return default(Cube); }
        /// <summary>
        /// The URI batch lookups return null rather than an array aligned with the input URIs.
        /// </summary>
        public CubeDimension[] getCubeDimensionForURIs(java.lang.String[] p1) { return default(CubeDimension[]); }
        public CubeMeasurement[] getCubeMeasurementForURIs(java.lang.String[] p1) { return default(CubeMeasurement[]); }
        public CubeDimension getCubeDimensionForURI(java.lang.String p1) { return default(CubeDimension); }
        public CubeMeasurement getCubeMeasurementForURI(java.lang.String p1) { return default(CubeMeasurement); }
        public void createCubeTree(java.lang.String p1, java.lang.String p2) { }
    }
}
