/*
 * Holds an Open Packaging Conventions package entirely in memory on top of System.IO.Compression.
 * Open reads every zip entry into a byte array and builds a part for each entry except
 * [Content_Types].xml and the .rels files. Each part's content type comes from an Override or an
 * extension Default, and each .rels file's relationships are then attached to their source part or
 * to the package. A package from Create gathers parts and relationships in memory, and nothing
 * reaches the stream until Dispose writes the whole archive. Reading and writing both leave the
 * caller's stream open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Xml;
using Infragistics.Excel.Serialization;

namespace Infragistics.IO
{


	#region ZipPackage

	/// <summary>
	/// A package kept in a zip archive (System.IO.Compression), with the [Content_Types].xml and
	/// _rels/*.rels parts the conventions prescribe.
	/// </summary>
	internal class ZipPackage : IPackage
	{
		private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
		private const string ContentTypesNamespace = "http://schemas.openxmlformats.org/package/2006/content-types";

		private Stream stream;
		private bool writing;
		/// <summary>
		/// Keyed by the part name with a leading slash, such as "/xl/workbook.xml", ignoring case.
		/// Read and CreatePart both store under this form, so GetPart and PartExists need the same
		/// spelling.
		/// </summary>
		private Dictionary<string, Part> parts = new Dictionary<string, Part>( StringComparer.OrdinalIgnoreCase );
		/// <summary>
		/// Package-level relationships, written to _rels/.rels.
		/// </summary>
		private List<Relationship> relationships = new List<Relationship>();

		private ZipPackage( Stream stream, bool writing )
		{
			this.stream = stream;
			this.writing = writing;
		}

		/// <summary>Creates an empty package that is written to the stream when disposed.</summary>
		internal static ZipPackage Create( Stream stream )
		{
			return new ZipPackage( stream, true );
		}

		/// <summary>Reads a package from a stream.</summary>
		internal static ZipPackage Open( Stream stream )
		{
			ZipPackage package = new ZipPackage( stream, false );
			package.Read();
			return package;
		}

		#region Read

		private void Read()
		{
			Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>( StringComparer.OrdinalIgnoreCase );
			using ( ZipArchive archive = new ZipArchive( this.stream, ZipArchiveMode.Read, true ) )
			{
				foreach ( ZipArchiveEntry entry in archive.Entries )
				{
					using ( Stream entryStream = entry.Open() )
					using ( MemoryStream copy = new MemoryStream() )
					{
						entryStream.CopyTo( copy );
						// Names are stored as "/" plus the entry name, so "xl/a.xml" and
						// "/xl/a.xml" land on one key, and a later entry with the same key
						// replaces the earlier one.
						entries[ "/" + entry.FullName.TrimStart( '/' ) ] = copy.ToArray();
					}
				}
			}

			Dictionary<string, string> defaults = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
			Dictionary<string, string> overrides = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
			byte[] contentTypes;
			if ( entries.TryGetValue( "/[Content_Types].xml", out contentTypes ) )
			{
				XmlDocument document = LoadXml( contentTypes );
				foreach ( XmlNode node in document.DocumentElement.ChildNodes )
				{
					XmlElement element = node as XmlElement;
					if ( element == null )
						continue;

					if ( element.LocalName == "Default" )
						defaults[ element.GetAttribute( "Extension" ) ] = element.GetAttribute( "ContentType" );
					else if ( element.LocalName == "Override" )
						overrides[ element.GetAttribute( "PartName" ) ] = element.GetAttribute( "ContentType" );
				}
			}

			foreach ( KeyValuePair<string, byte[]> entry in entries )
			{
				// The content-types file and the .rels files describe the package and are not made
				// into parts.
				if ( entry.Key == "/[Content_Types].xml" || entry.Key.EndsWith( ".rels", StringComparison.OrdinalIgnoreCase ) )
					continue;

				string contentType;
				// An Override for the exact part name wins; otherwise the Default for the
				// extension without its dot is used, e.g. "xml" for "/xl/workbook.xml". With
				// neither, the part gets an empty content type.
				if ( overrides.TryGetValue( entry.Key, out contentType ) == false )
					defaults.TryGetValue( Path.GetExtension( entry.Key ).TrimStart( '.' ), out contentType );

				Part part = new Part( this, new Uri( entry.Key, UriKind.Relative ), contentType ?? string.Empty );
				part.Data.Write( entry.Value, 0, entry.Value.Length );
				part.Data.Position = 0;
				this.parts[ entry.Key ] = part;
			}

			// Relationships are read in a second pass because their source parts must already be
			// in this.parts.
			foreach ( KeyValuePair<string, byte[]> entry in entries )
			{
				if ( entry.Key.EndsWith( ".rels", StringComparison.OrdinalIgnoreCase ) == false )
					continue;

				// /_rels/.rels holds the package's relationships; /dir/_rels/name.rels those of /dir/name.
				string directory = entry.Key.Substring( 0, entry.Key.LastIndexOf( "/_rels/", StringComparison.OrdinalIgnoreCase ) );
				// For "/xl/_rels/workbook.xml.rels" the directory is "/xl", the source name
				// "workbook.xml" and the source path "/xl/workbook.xml". For "/_rels/.rels" the
				// directory and name are empty and the source is the package, "/". A .rels entry
				// not under a _rels folder makes LastIndexOf return -1 and Substring throw.
				string sourceName = Path.GetFileName( entry.Key );
				sourceName = sourceName.Substring( 0, sourceName.Length - ".rels".Length );
				string sourcePath = sourceName.Length == 0 ? "/" : directory + "/" + sourceName;

				Part source = null;
				if ( sourceName.Length > 0 )
					this.parts.TryGetValue( sourcePath, out source );

				XmlDocument document = LoadXml( entry.Value );
				foreach ( XmlNode node in document.DocumentElement.ChildNodes )
				{
					XmlElement element = node as XmlElement;
					if ( element == null || element.LocalName != "Relationship" )
						continue;

					// Relationships with an external target are dropped and are not kept in the
					// package.
					if ( element.GetAttribute( "TargetMode" ) == "External" )
						continue;

					string target = ResolveTarget( sourceName.Length == 0 ? "/" : directory + "/", element.GetAttribute( "Target" ) );
					Relationship relationship = new Relationship( element.GetAttribute( "Id" ), element.GetAttribute( "Type" ),
						new Uri( sourcePath, UriKind.Relative ), new Uri( target, UriKind.Relative ) );

					// A .rels file whose source part is not in the package adds its relationships
					// to the package list, although their SourceUri still names that part.
					if ( source != null )
						source.Relationships.Add( relationship );
					else
						this.relationships.Add( relationship );
				}
			}
		}

		private static XmlDocument LoadXml( byte[] data )
		{
			XmlDocument document = new XmlDocument();
			using ( MemoryStream stream = new MemoryStream( data ) )
				document.Load( stream );
			return document;
		}

		/// <summary>
		/// Joins a relative target to a base directory that ends in "/". From "/xl/",
		/// "worksheets/sheet1.xml" gives "/xl/worksheets/sheet1.xml" and "../docProps/app.xml"
		/// gives "/docProps/app.xml". "." and empty segments are skipped, ".." at the root is
		/// ignored, and a target that already starts with "/" is returned as is.
		/// </summary>
		internal static string ResolveTarget( string baseDirectory, string target )
		{
			if ( target.StartsWith( "/" ) )
				return target;

			List<string> segments = new List<string>( baseDirectory.Split( new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries ) );
			foreach ( string segment in target.Split( '/' ) )
			{
				if ( segment == ".." )
				{
					if ( segments.Count > 0 )
						segments.RemoveAt( segments.Count - 1 );
				}
				else if ( segment != "." && segment.Length > 0 )
					segments.Add( segment );
			}
			return "/" + string.Join( "/", segments.ToArray() );
		}

		#endregion // Read

		#region Write

		public void Dispose()
		{
			// Only a package made by Create writes anything; clearing the stream at the end makes
			// later calls do nothing.
			if ( this.writing == false || this.stream == null )
				return;

			using ( ZipArchive archive = new ZipArchive( this.stream, ZipArchiveMode.Create, true ) )
			{
				this.WriteEntry( archive, "[Content_Types].xml", this.GetContentTypesXml() );

				if ( this.relationships.Count > 0 )
					this.WriteEntry( archive, "_rels/.rels", GetRelationshipsXml( this.relationships, "/" ) );

				foreach ( Part part in this.parts.Values )
				{
					// Zip entry names carry no leading slash, so it is trimmed from the part name.
					string name = part.Uri.OriginalString.TrimStart( '/' );
					this.WriteEntry( archive, name, part.Data.ToArray() );

					if ( part.Relationships.Count > 0 )
					{
						// Path.GetDirectoryName may return backslashes, which are turned back into
						// slashes. For "xl/workbook.xml" this gives the entry
						// "xl/_rels/workbook.xml.rels", with targets made relative to "/xl/". A
						// part at the root gets "_rels/name.rels".
						string directory = Path.GetDirectoryName( name ).Replace( '\\', '/' );
						string relsName = ( directory.Length > 0 ? directory + "/" : "" ) + "_rels/" + Path.GetFileName( name ) + ".rels";
						this.WriteEntry( archive, relsName, GetRelationshipsXml( part.Relationships, "/" + ( directory.Length > 0 ? directory + "/" : "" ) ) );
					}
				}
			}
			this.stream = null;
		}

		private void WriteEntry( ZipArchive archive, string name, byte[] data )
		{
			ZipArchiveEntry entry = archive.CreateEntry( name, CompressionLevel.Optimal );
			using ( Stream entryStream = entry.Open() )
				entryStream.Write( data, 0, data.Length );
		}

		private byte[] GetContentTypesXml()
		{
			StringBuilder xml = new StringBuilder();
			xml.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" );
			xml.Append( "<Types xmlns=\"" ).Append( ContentTypesNamespace ).Append( "\">" );
			xml.Append( "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" );
			xml.Append( "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" );
			// Every part is listed with an Override, so it keeps its own content type even where
			// its extension has a Default.
			foreach ( Part part in this.parts.Values )
			{
				xml.Append( "<Override PartName=\"" ).Append( SecurityElement.Escape( part.Uri.OriginalString ) )
					.Append( "\" ContentType=\"" ).Append( SecurityElement.Escape( part.ContentType ) ).Append( "\"/>" );
			}
			xml.Append( "</Types>" );
			return Encoding.UTF8.GetBytes( xml.ToString() );
		}

		private static byte[] GetRelationshipsXml( List<Relationship> relationships, string sourceDirectory )
		{
			StringBuilder xml = new StringBuilder();
			xml.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" );
			xml.Append( "<Relationships xmlns=\"" ).Append( RelationshipsNamespace ).Append( "\">" );
			foreach ( Relationship relationship in relationships )
			{
				string target = relationship.TargetUri.OriginalString;
				// Targets are written relative where possible. With source directory "/xl/",
				// "/xl/worksheets/sheet1.xml" becomes "worksheets/sheet1.xml", and from the root
				// "/" the leading slash is dropped. A target outside the source directory, such as
				// "/docProps/app.xml" from "/xl/", stays absolute, and ResolveTarget reads it back
				// unchanged.
				if ( target.StartsWith( sourceDirectory, StringComparison.OrdinalIgnoreCase ) && sourceDirectory != "/" )
					target = target.Substring( sourceDirectory.Length );
				else if ( sourceDirectory == "/" )
					target = target.TrimStart( '/' );

				xml.Append( "<Relationship Id=\"" ).Append( relationship.Id ).Append( "\" Type=\"" ).Append( relationship.RelationshipType )
					.Append( "\" Target=\"" ).Append( SecurityElement.Escape( target ) ).Append( "\"/>" );
			}
			xml.Append( "</Relationships>" );
			return Encoding.UTF8.GetBytes( xml.ToString() );
		}

		#endregion // Write

		#region IPackage Members

		public IPackagePart CreatePart( Uri partUri, string contentType )
		{
			Part part = new Part( this, partUri, contentType );
			// A part with the same name replaces the earlier one, together with its data and
			// relationships.
			this.parts[ partUri.OriginalString ] = part;
			return part;
		}

		public IPackagePart GetPart( Uri partUri )
		{
			Part part;
			// Returns null when no part has that name.
			this.parts.TryGetValue( partUri.OriginalString, out part );
			return part;
		}

		public bool PartExists( Uri partUri )
		{
			return this.parts.ContainsKey( partUri.OriginalString );
		}

		public IEnumerable<IPackageRelationship> GetRelationships()
		{
			foreach ( Relationship relationship in this.relationships )
				yield return relationship;
		}

		public IPackageRelationship CreateRelationship( Uri targetUri, string relationshipType )
		{
			// Ids count up from the list size, so the first is rId1; every package-level
			// relationship has the source "/".
			Relationship relationship = new Relationship( "rId" + ( this.relationships.Count + 1 ), relationshipType, new Uri( "/", UriKind.Relative ), targetUri );
			this.relationships.Add( relationship );
			return relationship;
		}

		public IEnumerable<IPackagePart> GetParts()
		{
			foreach ( Part part in this.parts.Values )
				yield return part;
		}

		#endregion // IPackage Members

		#region Part

		private class Part : IPackagePart
		{
			private ZipPackage package;
			private Uri uri;
			private string contentType;
			/// <summary>
			/// The part's bytes: filled from the zip entry on Open, or by the caller through
			/// GetStream on Create, and read by Dispose through ToArray.
			/// </summary>
			internal MemoryStream Data = new MemoryStream();
			internal List<Relationship> Relationships = new List<Relationship>();

			internal Part( ZipPackage package, Uri uri, string contentType )
			{
				this.package = package;
				this.uri = uri;
				this.contentType = contentType;
			}

			public Uri Uri { get { return this.uri; } }

			public string ContentType { get { return this.contentType; } }

			public Stream GetStream()
			{
				if ( this.package.writing )
				{
					// In a package being written, each call starts a fresh empty stream and drops
					// what was written before; Dispose saves the bytes of the last stream handed
					// out.
					this.Data = new MemoryStream();
					return this.Data;
				}
				// Reading hands out a read-only copy at position 0, so a reader cannot change the
				// stored bytes or another reader's position.
				return new MemoryStream( this.Data.ToArray(), false );
			}

			public IEnumerable<IPackageRelationship> GetRelationships()
			{
				foreach ( Relationship relationship in this.Relationships )
					yield return relationship;
			}

			public IPackageRelationship CreateRelationship( Uri targetUri, string relationshipType )
			{
				// Uses the same rId numbering as the package, but counted per part, with this
				// part's Uri as the source.
				Relationship relationship = new Relationship( "rId" + ( this.Relationships.Count + 1 ), relationshipType, this.uri, targetUri );
				this.Relationships.Add( relationship );
				return relationship;
			}

			public IPackageRelationship GetRelationship( string id )
			{
				// Linear search by Id; returns null when none matches.
				foreach ( Relationship relationship in this.Relationships )
				{
					if ( relationship.Id == id )
						return relationship;
				}
				return null;
			}
		}

		#endregion // Part

		#region Relationship

		private class Relationship : IPackageRelationship
		{
			private string id;
			private string relationshipType;
			private Uri sourceUri;
			private Uri targetUri;

			internal Relationship( string id, string relationshipType, Uri sourceUri, Uri targetUri )
			{
				this.id = id;
				this.relationshipType = relationshipType;
				this.sourceUri = sourceUri;
				this.targetUri = targetUri;
			}

			public string Id { get { return this.id; } }
			public string RelationshipType { get { return this.relationshipType; } }
			public Uri SourceUri { get { return this.sourceUri; } }
			public Uri TargetUri { get { return this.targetUri; } }
		}

		#endregion // Relationship
	}

	#endregion // ZipPackage
}

namespace Infragistics.Excel.Serialization
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	#region Interfaces

	/// <summary>
	/// An Open Packaging Conventions package: parts with content types, joined by relationships.
	/// </summary>
	internal interface IPackage : IDisposable
	{
		IPackagePart CreatePart( Uri partUri, string contentType );
		IPackagePart GetPart( Uri partUri );
		bool PartExists( Uri partUri );
		IEnumerable<IPackageRelationship> GetRelationships();
		IPackageRelationship CreateRelationship( Uri targetUri, string relationshipType );
		IEnumerable<IPackagePart> GetParts();
	}

	/// <summary>
	/// One part of a package.
	/// </summary>
	internal interface IPackagePart
	{
		Uri Uri { get; }
		string ContentType { get; }
		Stream GetStream();
		IEnumerable<IPackageRelationship> GetRelationships();
		IPackageRelationship CreateRelationship( Uri targetUri, string relationshipType );
		IPackageRelationship GetRelationship( string id );
	}

	/// <summary>
	/// A relationship from a part (or the package) to another part.
	/// </summary>
	internal interface IPackageRelationship
	{
		string Id { get; }
		string RelationshipType { get; }
		Uri SourceUri { get; }
		Uri TargetUri { get; }
	}

	#endregion // Interfaces
}
