/*
 * Draws geometry into a Revit document as model curves so it can be inspected. It can draw a
 * face's edge loops as one group, an arrow, or a line. The public DrawArrow overloads open their
 * own transaction when the document is not already modifiable. The NotWrappedInTransaction methods
 * and DrawFace need the caller to have a transaction open. A model curve must lie in its sketch
 * plane, so each method first derives a plane containing the curve: from an arc or ellipse normal,
 * from the face surface, or from a vertical plane through the segment.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;

namespace Brameria
{
    internal static class DebugUtils
    {
        public static Document Document { get; set; }

        /// <summary>
        /// Draws model curves creating a group to see <paramref name="face"/>'s <see cref="Face.EdgeLoops"/>.
        /// </summary>
        /// <param name="document">The <see cref="Document"/> where the <see cref="ModelCurve"/> will be created.</param>
        /// <param name="face">A <see cref="Face"/> whose <see cref="Face.EdgeLoops"/> will be drawn.</param>
        /// <param name="groupName">The name to give to the newly created group.</param>
        public static void DrawFace(Document document, Face face, string groupName = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (face == null)
            {
                throw new ArgumentNullException(nameof(face));
            }
            // Collects the ids of every created curve, so all edges of the face end up in a single
            // group.
            var items = new System.Collections.Generic.List<ElementId>();
            foreach (EdgeArray edgeArray in face.EdgeLoops)
            {
                foreach (Edge edge in edgeArray)
                {
                    var curve = edge.AsCurve();

                    Plane plane;
                    // The plane is chosen per curve kind so that the curve lies in the sketch
                    // plane it is drawn on.
                    if (curve is Arc arc)
                    {
                        plane = Plane.CreateByNormalAndOrigin(arc.Normal, arc.Center);
                    }
                    else if (curve is Ellipse ellipse)
                    {
                        plane = Plane.CreateByNormalAndOrigin(ellipse.Normal, ellipse.Center);
                    }
                    else if (curve is Line)
                    {
                        if (face is PlanarFace planarFace)
                        {
                            // The surface of a planar face is a Plane, so a straight edge lies in
                            // it.
                            plane = (Plane)planarFace.GetSurface();
                        }
                        else
                        {
                            // For a non-planar face, the start point is projected onto the face,
                            // and the face normal at that UV point defines a plane through the
                            // start.
                            var start = curve.GetEndPoint(0);
                            var projection = face.Project(start);
                            plane = Plane.CreateByNormalAndOrigin(face.ComputeNormal(projection.UVPoint), start);
                        }
                    }
                    else
                    {
                        // Edge curve kinds other than arc, ellipse and line are not handled and
                        // throw.
                        throw new NotImplementedException();
                    }

                    // Each edge gets its own sketch plane, because edges of one face can lie in
                    // different planes.
                    var sketchPlane = SketchPlane.Create(document, plane);
                    var modelCurve = document.Create.NewModelCurve(curve, sketchPlane);
                    items.Add(modelCurve.Id);
                }
            }
            var group = document.Create.NewGroup(items);
            if (groupName != null)
            {
                // Renames the group's type, because the group takes its displayed name from its
                // type.
                group.GroupType.Name = groupName;
            }
        }

        /// <summary>
        /// Draws directed lines from <paramref name="start"/> to <paramref name="end"/>.
        /// </summary>
        /// <param name="document">The <see cref="Document"/> in which the ModelCurves will be created.</param>
        /// <param name="start">The <see cref="XYZ"/> of the start of the direction.</param>
        /// <param name="end">The <see cref="XYZ"/> of the end of the direction.</param>
        public static void DrawArrow(Document document, XYZ start, XYZ end)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }
            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }
            // Inside an already open transaction, the arrow is drawn directly; starting a second
            // transaction there would not be possible.
            if (document.IsModifiable)
            {
                DrawArrowNotWrappedInTransaction(document, start, end);
            }
            else
            {
                using (Transaction transaction = new Transaction(document, "Dessine une flèche"))
                {
                    TransactionStatus transactionStatus = transaction.Start();
                    // If the transaction does not reach Started, nothing is drawn and the status
                    // is reported in TransactionCannotStartException.
                    if (transactionStatus == TransactionStatus.Started)
                    {
                        DrawArrowNotWrappedInTransaction(document, start, end);
                        transaction.Commit();
                    }
                    else
                    {
                        throw new Exceptions.TransactionCannotStartException(transactionStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Draws directed lines from <paramref name="start"/> to <paramref name="end"/>.
        /// </summary>
        /// <param name="document">The <see cref="Document"/> in which the ModelCurves will be created.</param>
        /// <param name="start">The <see cref="XYZ"/> of the start of the direction.</param>
        /// <param name="end">The <see cref="XYZ"/> of the end of the direction.</param>
        /// <param name="plane">The <see cref="Plane"/> in which the direction should be seen.</param>
        public static void DrawArrow(Document document, XYZ start, XYZ end, Plane plane)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (document.IsModifiable)
            {
                // start, end and plane are checked for null in the callee. If it throws, the
                // transaction is disposed without Commit.
                DrawArrowNotWrappedInTransaction(document, start, end, plane);
            }
            else
            {
                using (Transaction transaction = new Transaction(document, "Dessine une flèche"))
                {
                    TransactionStatus transactionStatus = transaction.Start();
                    if (transactionStatus == TransactionStatus.Started)
                    {
                        DrawArrowNotWrappedInTransaction(document, start, end, plane);
                        transaction.Commit();
                    }
                    else
                    {
                        throw new Exceptions.TransactionCannotStartException(transactionStatus);
                    }
                }
            }
        }

        private static System.Collections.Generic.List<ElementId> DrawArrowNotWrappedInTransaction(Document document, XYZ start, XYZ end, Plane plane)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }
            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }
            // One sketch plane holds the shaft and both barbs, so the plane must contain start and
            // end.
            var sketchPlane = SketchPlane.Create(document, plane);
            var items = new System.Collections.Generic.List<ElementId>();
            var mainCurve = Line.CreateBound(start, end);
            var mainModelCurve = document.Create.NewModelCurve(mainCurve, sketchPlane);
            items.Add(mainModelCurve.Id);

            // dir1 is the unit shaft direction. dir2 is perpendicular to it within the plane,
            // found by crossing the plane normal with dir1.
            var dir12 = end - start;
            var dir1 = dir12.Normalize();
            var dir2 = plane.Normal.CrossProduct(dir1);

            // The head is a tenth of the shaft length, and each barb spreads a quarter of that to
            // the side.
            var arrowLength = dir12.GetLength() / 10.0;
            
            var length13 = dir12.GetLength();
            // Start plus the full length along dir1 lands back on end, where the barbs meet.
            // Example: start (0,0,0), end (10,0,0) and normal Z give dir2 (0,1,0), an arrowLength
            // of 1, and barbs from (10,0,0) to (9,0.25,0) and to (9,-0.25,0).
            var point3 = start + dir1 * length13;

            var curve13 = Line.CreateBound(point3, point3 - dir1 * arrowLength + dir2 * (arrowLength / 4.0));
            var item13 = document.Create.NewModelCurve(curve13, sketchPlane);
            items.Add(item13.Id);

            var curve14 = Line.CreateBound(point3, point3 - dir1 * arrowLength - dir2 * (arrowLength / 4.0));
            var item14 = document.Create.NewModelCurve(curve14, sketchPlane);
            items.Add(item14.Id);
            // Returns the ids of the shaft and both barbs; the public DrawArrow overloads ignore
            // them.
            return items;
        }

        /// <summary>
        /// Needs an open transaction; the plane comes from CreatePlaneThrough.
        /// </summary>
        public static void DrawLineNotWrappedInTransaction(Document document, XYZ start, XYZ end)
        {
            var plane = CreatePlaneThrough(start, end);
            DrawLineNotWrappedInTransaction(document, plane, start, end);
        }

        // A vertical plane through the line; through a vertical line, the one that holds the X axis.
        private static Plane CreatePlaneThrough(XYZ start, XYZ end)
        {
            // The cross product with Z is horizontal and perpendicular to the segment. Example:
            // from (0,0,0) to (1,0,0), side is (0,-1,0), and the three points span the XZ plane.
            // For a vertical segment, side is zero, so BasisX is used instead.
            var side = (end - start).CrossProduct(XYZ.BasisZ);
            return Plane.CreateByThreePoints(start, end, start + (side.IsZeroLength() ? XYZ.BasisX : side));
        }

        /// <summary>
        /// Does not check for null; returns the created model curve so the caller can use its id.
        /// </summary>
        public static ModelCurve DrawLineNotWrappedInTransaction(Document document, Plane plane, XYZ start, XYZ end)
        {
            var sketchPlane = SketchPlane.Create(document, plane);
            var mainCurve = Line.CreateBound(start, end);
            return document.Create.NewModelCurve(mainCurve, sketchPlane);
        }

        public static void DrawArrowNotWrappedInTransaction(Document document, XYZ start, XYZ end)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }
            if (end == null)
            {
                throw new ArgumentNullException(nameof(end));
            }
            // Uses the same vertical plane as DrawLineNotWrappedInTransaction, so the arrow's
            // barbs spread horizontally.
            var plane = CreatePlaneThrough(start, end);
            DrawArrowNotWrappedInTransaction(document, start, end, plane);
        }
    }
}
