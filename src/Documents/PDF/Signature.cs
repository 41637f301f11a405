/*
 * Builds a PDF digital signature and the form field that carries it. Signature.Write emits the
 * signature dictionary with a blank ByteRange and a zero-filled Contents placeholder, and records
 * where both start in the writer's byte count. Once the whole file sits in the writer's
 * MemoryStream, Apply patches ByteRange, signs every byte outside the Contents hex string with a
 * detached CMS signature, and writes the hex into the placeholder. AcroForm, when added to a
 * document, also adds the signature and a hidden widget field that points at it. Write must run
 * before Apply, because Apply uses the offsets Write stored.
 */
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// The signature dictionary of a signed document. It is written with a placeholder ByteRange
	/// and Contents; Apply fills both in once the whole file is in memory (a detached PKCS#7
	/// signature over everything except the Contents hex string).
	/// </summary>
	internal class Signature : Object
	{
		/// <summary>
		/// Maximum size in bytes of the encoded signature. The placeholder holds twice as many hex
		/// digits.
		/// </summary>
		private const int ContentsLength = 16384;
		/// <summary>
		/// Fixed width in characters of the ByteRange value. Because it is patched in place, the
		/// file length and every later offset stay unchanged.
		/// </summary>
		private const int ByteRangeLength = 40;

		private X509Certificate2 _certificate;
		private string _reason;
		private string _location;
		private string _contactInfo;
		/// <summary>
		/// Byte count at the start of the blank ByteRange, set by Write and used by Apply as an
		/// index into the file's bytes.
		/// </summary>
		private int _byteRangeOffset;
		/// <summary>
		/// Byte count at the opening '&lt;' of the Contents placeholder, set by Write.
		/// </summary>
		private int _contentsOffset;

		public Signature(X509Certificate2 certificate, string reason, string location, string contactInfo)
		{
			_certificate = certificate;
			_reason = reason;
			_location = location;
			_contactInfo = contactInfo;
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);
			writer.Write("<</Type /Sig /Filter /Adobe.PPKLite /SubFilter /adbe.pkcs7.detached");
			if (_reason != null)
			{
				writer.Write(" /Reason ");
				new Atoms.String(_reason).Write(writer);
			}
			if (_location != null)
			{
				writer.Write(" /Location ");
				new Atoms.String(_location).Write(writer);
			}
			if (_contactInfo != null)
			{
				writer.Write(" /ContactInfo ");
				new Atoms.String(_contactInfo).Write(writer);
			}
			writer.Write(" /M ");
			// The signing time is taken from the local clock when the dictionary is written, not
			// when Apply signs.
			new Date(DateTime.Now).Write(writer);
			writer.Write(" /ByteRange ");
			_byteRangeOffset = writer.Counter;
			writer.Write(new string(' ', ByteRangeLength));
			writer.Write(" /Contents ");
			_contentsOffset = writer.Counter;
			// The '<', 32768 zero digits and '>' are excluded from the signed bytes, so their
			// length must match what Apply computes.
			writer.Write("<" + new string('0', ContentsLength * 2) + ">");
			writer.Write(">>");
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}

		/// <summary>
		/// Signs the finished file held by the writer's memory stream.
		/// </summary>
		public void Apply(Writer writer)
		{
			// The cast throws unless the writer was built on a MemoryStream, because Apply
			// rewrites the finished bytes in memory.
			MemoryStream stream = (MemoryStream)writer.Stream;
			byte[] data = stream.ToArray();
			// Index just past the closing '>': the placeholder start, plus 32768 hex digits, plus
			// the two angle brackets. For example, an offset of 1000 gives 33770.
			int afterContents = _contentsOffset + ContentsLength * 2 + 2;
			// With that offset and a 40000-byte file, this gives "[0 1000 33770 6230]": the bytes
			// before '<' and the bytes from after '>' to the end.
			string byteRange = "[0 " + _contentsOffset + " " + afterContents + " " + (data.Length - afterContents) + "]";
			byte[] rangeBytes = System.Text.Encoding.ASCII.GetBytes(byteRange.PadRight(ByteRangeLength));
			// ByteRange is patched before the signed bytes are copied, so the signature covers the
			// final ByteRange value.
			System.Array.Copy(rangeBytes, 0, data, _byteRangeOffset, ByteRangeLength);

			// The signed content is the file with the Contents string and its brackets cut out.
			byte[] signed = new byte[_contentsOffset + data.Length - afterContents];
			System.Array.Copy(data, 0, signed, 0, _contentsOffset);
			System.Array.Copy(data, afterContents, signed, _contentsOffset, data.Length - afterContents);

			// The true flag makes the signature detached, so the content is not embedded in the
			// CMS message, matching /SubFilter adbe.pkcs7.detached.
			SignedCms cms = new SignedCms(new ContentInfo(signed), true);
			cms.ComputeSignature(new CmsSigner(_certificate));
			byte[] signature = cms.Encode();
			if (signature.Length > ContentsLength)
				throw new InvalidOperationException("The signature does not fit its placeholder.");

			// BitConverter gives two uppercase hex digits per byte separated by dashes. Removing
			// the dashes leaves at most 32768 digits, and any unused zeros after them remain as
			// padding.
			string hex = BitConverter.ToString(signature).Replace("-", "");
			byte[] hexBytes = System.Text.Encoding.ASCII.GetBytes(hex);
			// Starts one byte after '<', overwriting only the leading zeros.
			System.Array.Copy(hexBytes, 0, data, _contentsOffset + 1, hexBytes.Length);

			// The stream is emptied and refilled with the patched bytes, which are the same length
			// as before.
			stream.SetLength(0);
			stream.Write(data, 0, data.Length);
		}
	}

	/// <summary>
	/// The interactive form holding the one invisible signature field.
	/// </summary>
	internal class AcroForm : Object
	{
		private Signature _signature;
		private SignatureField _field;

		public AcroForm(Signature signature)
		{
			_signature = signature;
		}

		/// <summary>
		/// When the form joins a document, it also adds the signature and its field, so all three
		/// get object numbers. The field is tied to the first page only if one exists at that
		/// moment.
		/// </summary>
		public override void AddNotify()
		{
			_document.Add(_signature);
			_field = new SignatureField(_signature, _document.Pages.Count > 0 ? _document.Pages[0] : null);
			_document.Add(_field);
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);
			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			Atoms.Array fields = new Atoms.Array();
			fields.Add(new Reference(_field));
			dictionary.Add(new Name("Fields"), fields);
			// SigFlags 3 sets SignaturesExist and AppendOnly.
			dictionary.Add(new Name("SigFlags"), new Integer(3));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}

		private class SignatureField : Object
		{
			private Signature _signature;
			private PdfPage _page;

			public SignatureField(Signature signature, PdfPage page)
			{
				_signature = signature;
				_page = page;
			}

			public override void Write(Writer writer)
			{
				writer.Write(_id);
				writer.Write(" 0 obj");
				writer.Write(Tokens.LineFeed);
				Atoms.Dictionary dictionary = new Atoms.Dictionary();
				dictionary.Add(new Name("Type"), new Name("Annot"));
				dictionary.Add(new Name("Subtype"), new Name("Widget"));
				dictionary.Add(new Name("FT"), new Name("Sig"));
				dictionary.Add(new Name("T"), new Atoms.String("Signature1"));
				// 132 combines the Print (4) and Locked (128) annotation flags.
				dictionary.Add(new Name("F"), new Integer(132));
				// A zero-size rectangle keeps the widget invisible.
				dictionary.Add(new Name("Rect"), new Atoms.Rectangle(0, 0, 0, 0));
				dictionary.Add(new Name("V"), new Reference(_signature));
				if (_page != null)
					dictionary.Add(new Name("P"), new Reference(_page));
				dictionary.Write(writer);
				writer.Write(Tokens.LineFeed);
				writer.Write("endobj");
				writer.Write(Tokens.LineFeed);
			}
		}
	}
}
