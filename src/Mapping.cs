/*
 * Holds one row linking a Revit element, by name and id, to the strings PleiadesName,
 * RevitWallLocationLine and RevitLayer, with value equality over those strings.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria;

public class Mapping
{
	public string RevitName { get; }
	public ElementId RevitId { get; }

	public string PleiadesName { get; set; }
	public string RevitWallLocationLine { get; set; }
	public string RevitLayer { get; set; }

	/// <summary>
	/// Only revitName rejects whitespace; the other strings may be empty but not null.
	/// </summary>
	public Mapping(string revitName, ElementId revitId, string pleiadesName, string revitWallLocationLine, string revitLayer)
	{
		if (string.IsNullOrWhiteSpace(revitName)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(revitName));

		RevitName = revitName;
		RevitId = revitId ?? throw new ArgumentNullException(nameof(revitId));
		PleiadesName = pleiadesName ?? throw new ArgumentNullException(nameof(pleiadesName));
		RevitWallLocationLine = revitWallLocationLine ?? throw new ArgumentNullException(nameof(revitWallLocationLine));
		RevitLayer = revitLayer ?? throw new ArgumentNullException(nameof(revitLayer));
	}

	protected bool Equals(Mapping other)
	{
		if (other is null) return false;

		// RevitId is left out, so rows with equal strings but different ids compare equal.
		return RevitName == other.RevitName && PleiadesName == other.PleiadesName && RevitWallLocationLine == other.RevitWallLocationLine &&
		       RevitLayer == other.RevitLayer;
	}

	public override bool Equals(object? obj)
	{
		if (obj is null) return false;

		if (ReferenceEquals(this, obj)) return true;

		// Requires an exact type match, so a subclass instance never equals a plain Mapping.
		if (obj.GetType() != GetType()) return false;

		return Equals((Mapping)obj);
	}

	/// <summary>
	/// Hashes the same settable strings Equals compares, so editing one changes the hash.
	/// </summary>
	public override int GetHashCode()
	{
		return HashCode.Combine(RevitName, PleiadesName, RevitWallLocationLine, RevitLayer);
	}

	/// <summary>
	/// Static object.Equals handles nulls before calling the override.
	/// </summary>
	public static bool operator ==(Mapping? left, Mapping? right)
	{
		return Equals(left, right);
	}

	public static bool operator !=(Mapping? left, Mapping? right)
	{
		return !Equals(left, right);
	}
}
