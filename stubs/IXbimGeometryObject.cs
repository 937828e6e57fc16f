/*
 * Stand-in for the geometry-object interface of the common library, whose package cannot be had
 * here. XbimGeometryObjectEnumerator only holds and returns such objects and calls no member.
 */
namespace Xbim.Common.Geometry
{
    internal interface IXbimGeometryObject
    {
    }
}
