/*
 * Uses the geometry module as its callers do: enumerates one geometry object, tests the kind of a
 * vertex shape built in the kernel stand-in's model, and measures the squared distance of two
 * points.
 */
using System;
using Xbim.Common.Geometry;
using Xbim.Geometry;

internal static class Program
{
    private static unsafe void Main()
    {
        IXbimGeometryObject solid = new NamedObject("solid #1");
        using (XbimGeometryObjectEnumerator enumerator = new XbimGeometryObjectEnumerator(solid))
        {
            Console.WriteLine($"MoveNext: {enumerator.MoveNext()}");
            Console.WriteLine($"MoveNext: {enumerator.MoveNext()}");
            Console.WriteLine($"Current: {enumerator.Current}");
        }

        // A vertex: a TShape {count 1, kind VERTEX} held by a shape {TShape, Location, orientation}.
        int* tshape = (int*)Module1.AllocateMemory(16UL);
        tshape[0] = 1;
        tshape[1] = (int)TopAbs_ShapeEnum.TopAbs_VERTEX;
        TopoDS_Shape* vertex = (TopoDS_Shape*)Module1.AllocateMemory(24UL);
        *(long*)vertex = (long)tshape;
        Console.WriteLine($"Mismatch with VERTEX: {Module1.IsShapeTypeMismatch(vertex, TopAbs_ShapeEnum.TopAbs_VERTEX)}");
        Console.WriteLine($"Mismatch with EDGE: {Module1.IsShapeTypeMismatch(vertex, TopAbs_ShapeEnum.TopAbs_EDGE)}");
        // Releases the TShape, then frees the vertex's own storage.
        Module1.ScalarDelete((TopoDS_Vertex*)vertex, 1U);

        double* points = stackalloc double[] { 1, 2, 3, 2, 4, 5 };
        Console.WriteLine($"SquareDistance: {Module1.SquareDistance((gp_Pnt*)points, (gp_Pnt*)(points + 3))}");
    }

    private sealed class NamedObject : IXbimGeometryObject
    {
        private readonly string name;

        public NamedObject(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
