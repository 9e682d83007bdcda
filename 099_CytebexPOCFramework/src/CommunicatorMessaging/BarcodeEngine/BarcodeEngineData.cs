/*
 * Defines the payloads exchanged with a barcode scanning engine: scan and presentation-mode
 * commands with their responses, a field-of-view rectangle, op-log name/value pairs, and a tree of
 * scan result events. BarcodeScannedDataEvent holds the raw scan text together with the scanner
 * type, orientation, symbology and image path. MitaVoel subclasses add decoded fields such as lot,
 * serial number, expiration and calibration values, and their constructors fix a
 * MitaVoelIdentifier through the protected _cytebexIdentifier field. The error variants add no
 * fields, so their type alone tells one failure from another. The copy constructors and Fill read
 * from any IScannedDataEvent, which lets a generic scan be rewrapped as a specific type.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine {

	// XmlSerializer only accepts derived types listed here when a property is declared as
	// BarcodeScannedDataEvent; a new subclass sent through ScanResult or ScannerData must be added
	// to this list or serialization throws. Intermediate bases such as QcFileScannedDataEvent,
	// QcVialScannedDataEvent and CytebexCartridgeScannedDataEvent are not listed.
	[XmlInclude(typeof(IllegalCalibrationVerificationFileBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalLinearitySetFileBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalLiquidQcVialBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalLiquidQcFileBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalPseudoCartridgeBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(UnknownBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(MitaVoelScannedDataEvent))]
	[XmlInclude(typeof(PatientCartridgeScannedDataEvent))]
	[XmlInclude(typeof(CalibrationVerificationVialScannedDataEvent))]
	[XmlInclude(typeof(CalibrationVerificationFileScannedDataEvent))]
	[XmlInclude(typeof(CartridgeBarcodeScanFailedErrorEvent))]
	[XmlInclude(typeof(FluorescenceCalibrationCartridgeScannedDataEvent))]
	[XmlInclude(typeof(IllegalCytebexBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalCalibrationVerificationVialBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalFluorescenceCalibrationCartridgeBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalLinearitySetVialBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalOdCalibrationCartridgeBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalOperatorIdBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalOperatorPatientIdBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalPatientCartridgeBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalPatientIdBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalTiltCalibrationCartridgeBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(IllegalTrayPresentBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(LinearitySetVialScannedDataEvent))]
	[XmlInclude(typeof(LinearitySetFileScannedDataEvent))]
	[XmlInclude(typeof(LiquidQcVialScannedDataEvent))]
	[XmlInclude(typeof(LiquidQcFileScannedDataEvent))]
	[XmlInclude(typeof(NoBarcodeScannedErrorEvent))]
	[XmlInclude(typeof(OdCalibrationCartridgeScannedDataEvent))]
	[XmlInclude(typeof(OpcScannedDataEvent))]
	[XmlInclude(typeof(OperatorIdScannedDataEvent))]
	[XmlInclude(typeof(PatientIdScannedDataEvent))]
	[XmlInclude(typeof(PseudoCartridgeScannedDataEvent))]
	[XmlInclude(typeof(ScannerDiagnosticsScannedDataEvent))]
	[XmlInclude(typeof(TiltCalibrationCartridgeScannedDataEvent))]
	[XmlInclude(typeof(TestIdScannedDataEvent))]
	[XmlInclude(typeof(TrayPresentScannedDataEvent))]
	[XmlInclude(typeof(UnexpectedBarcodeScannedDataEvent))]
	public class BarcodeScannedDataEvent : IScannedDataEvent {

		#region Public properties
		public string RawData { get; set; }
		public ScannerType SourceScannerType { get; set; }
		public BarcodeSymbology Symbology { get; set; }
		public ScannerOrientation SourceScannerOrientation { get; set; }

		// True only for ExternalPda and ExternalGun; the Unknown default and every other scanner
		// type give false.
		public bool DataFromExternalScanner {
			get {
				if ( SourceScannerType == ScannerType.ExternalPda || SourceScannerType == ScannerType.ExternalGun ) {
					return true;
				}
				return false;
			}
		}

		public string ImagePath { get; set; }
		#endregion Public properties

		#region ctors
		// A subclass parameterless constructor without an explicit base call runs this one first,
		// so every such subclass starts from these defaults: empty RawData, Unknown type and
		// symbology, External orientation and a null ImagePath.
		public BarcodeScannedDataEvent() {
			RawData = string.Empty;
			SourceScannerType = ScannerType.Unknown;
			SourceScannerOrientation = ScannerOrientation.External;
			Symbology = BarcodeSymbology.Unknown;
			ImagePath = null;
		}

		// Runs this() first and then overwrites RawData, so a null data argument leaves RawData
		// null rather than empty.
		public BarcodeScannedDataEvent( string data ) : this() {
			RawData = data;
		}

		public BarcodeScannedDataEvent( string data, ScannerType sourceScannerType ) : this( data ) {
			SourceScannerType = sourceScannerType;
		}

		// Does not chain to this(); it copies the five base fields directly. A null original
		// throws NullReferenceException on the first read.
		public BarcodeScannedDataEvent( BarcodeScannedDataEvent original ) {
			RawData = original.RawData;
			SourceScannerType = original.SourceScannerType;
			SourceScannerOrientation = original.SourceScannerOrientation;
			Symbology = original.Symbology;
			ImagePath = original.ImagePath;
		}

		// Reads only interface members, so subclass fields of the source, such as a serial number,
		// are not carried over.
		public BarcodeScannedDataEvent( IScannedDataEvent original ) {
			RawData = original.RawData;
			SourceScannerType = original.SourceScannerType;
			SourceScannerOrientation = original.SourceScannerOrientation;
			Symbology = original.Symbology;
			ImagePath = original.ImagePath;
		}
		#endregion ctors

		#region Public methods
		// Overwrites the five base fields on an existing instance and leaves any subclass fields
		// as they are, so a pre-built subclass object can take on the details of a generic scan.
		public void Fill( IScannedDataEvent original ) {
			RawData = original.RawData;
			SourceScannerType = original.SourceScannerType;
			SourceScannerOrientation = original.SourceScannerOrientation;
			Symbology = original.Symbology;
			ImagePath = original.ImagePath;
		}

		// A null ImagePath is formatted as an empty string, so the text ends with "ImagePath: ".
		public override string ToString() {
			return string.Format( "Scanner Type: {0}, Orientation: {1}, Symbol Type: {2}, RawData: {3}, ImagePath: {4}",
				SourceScannerType, SourceScannerOrientation, Symbology, RawData, ImagePath );
		}
		#endregion Public methods
	}

	/// <summary>
	/// Base for scans decoded as MitaVoel items. Its own constructors never set the identifier, so
	/// a direct instance keeps the enum's default value.
	/// </summary>
	public class MitaVoelScannedDataEvent : BarcodeScannedDataEvent {

		#region Public properties
		/// <summary>
		/// The public property has only a getter, and XmlSerializer writes only read/write
		/// properties, so the identifier is not sent in XML and is restored by the receiving
		/// subclass's constructor.
		/// </summary>
		protected MitaVoelIdentifier _cytebexIdentifier;
		public MitaVoelIdentifier CytebexIdentifier {
			get {
				return _cytebexIdentifier;
			}
		}

		/// <summary>
		/// Separate from CytebexIdentifier; nothing in this file sets it.
		/// </summary>
		public string CytebexIdentifierCode { get; set; }
		#endregion Public properties

		#region ctors

		public MitaVoelScannedDataEvent() {
		}

		/// <summary>
		/// Copies the base scan fields only; _cytebexIdentifier stays at its default.
		/// </summary>
		public MitaVoelScannedDataEvent( IScannedDataEvent original )
			: base( original ) {
		}

		#endregion ctors

		#region Public methods

		public override string ToString() {
			// Appends the identifier's enum name after the base scan text.
			return base.ToString() + ", " + string.Format( "Cytebex Identifier: {0}", CytebexIdentifier );
		}
		#endregion Public methods
	}

	/// <summary>
	/// Adds serial number and expiration, both null unless a derived constructor sets them; the
	/// Pseudo, Tilt, Fluorescence and Od cartridge constructors set both to empty strings.
	/// </summary>
	public class CytebexCartridgeScannedDataEvent : MitaVoelScannedDataEvent, ISerialNumberedMitaVoel {

		#region Public Properties

		public string SerialNumber { get; set; }
		public string ExpirationDate { get; set; }

		#endregion Public Properties

		#region ctors

		public CytebexCartridgeScannedDataEvent() {
		}

		#endregion ctors

	} // CytebexCartridgeScannedDataEvent

	/// <summary>
	/// Shared shape for QC file scans: lot, expiration, name, level, manufacturer and a list of
	/// analyte limits.
	/// </summary>
	public class QcFileScannedDataEvent : MitaVoelScannedDataEvent {

		#region Public Properties

		public string LotNumber { get; set; }
		public string ExpirationDate { get; set; }
		public string Name { get; set; }
		public string Level { get; set; }
		public string Manufacturer { get; set; }
		public int NumberOfAnalytes { get; set; }
		public List<AnalyteListEntry> Analytes { get; set; }
		#endregion Public Properties

		#region ctors

		// Use derived classes for construction
		protected QcFileScannedDataEvent( MitaVoelIdentifier identifier ) {
			// Analytes is created here so AddAnalyte never meets a null list. Only ExpirationDate
			// is set to empty; LotNumber, Name, Level and Manufacturer start null.
			_cytebexIdentifier = identifier;
			Analytes = new List<AnalyteListEntry>();
			ExpirationDate = string.Empty;
		}
		#endregion ctors

		#region Public Methods

		/// <summary>
		/// Appends one entry built from the four strings. NumberOfAnalytes is a separate property
		/// that this method leaves unchanged.
		/// </summary>
		public void AddAnalyte( string number, string mean, string upper, string lower ) {
			Analytes.Add( new AnalyteListEntry( number, mean, upper, lower ) );
		}

		/// <summary>
		/// Unlike the cartridge classes, this puts its own fields before the base text rather than
		/// after it.
		/// </summary>
		public override string ToString() {
			return string.Format( "LotNumber: {0}, ExpirationDate: {1}, Name: {2}, Level: {3}, Mfg: {4}",
				LotNumber, ExpirationDate, Name, Level, Manufacturer ) + base.ToString();
		}
		#endregion Public Methods

	} // QcFileScannedDataEvent

	/// <summary>
	/// Fixes the identifier to CalibrationVerificationFile through the protected base constructor.
	/// </summary>
	public class CalibrationVerificationFileScannedDataEvent : QcFileScannedDataEvent {

		#region ctors
		public CalibrationVerificationFileScannedDataEvent()
			: base( MitaVoelIdentifier.CalibrationVerificationFile ) {
		}
		#endregion ctors

	} // CalibrationVerificationFileScannedDataEvent

	/// <summary>
	/// Shared shape for QC vial scans. SerialNumber starts empty while LotNumber and Level start
	/// null.
	/// </summary>
	public class QcVialScannedDataEvent : MitaVoelScannedDataEvent, ISerialNumberedMitaVoel {

		#region Public Properties
		public string LotNumber { get; set; }
		public string Level { get; set; }
		public string SerialNumber { get; set; }
		#endregion Public Properties

		#region ctors
		// Used only by derived classes
		protected QcVialScannedDataEvent( MitaVoelIdentifier identifier ) {
			_cytebexIdentifier = identifier;
			SerialNumber = string.Empty;
		}
		#endregion ctors

		#region Public methods

		public override string ToString() {
			return string.Format( "LotNumber: {0}, SetLevel: {1}, SerialNumber: {2}", LotNumber, Level, SerialNumber ) + base.ToString();
		}

		#endregion Public methods
	} // QcVialScannedDataEvent

	/// <summary>
	/// Fixes the identifier to CalibrationVerificationVial.
	/// </summary>
	public class CalibrationVerificationVialScannedDataEvent : QcVialScannedDataEvent {

		#region ctors
		public CalibrationVerificationVialScannedDataEvent()
			: base( MitaVoelIdentifier.CalibrationVerificationVial ) {
		}
		#endregion ctors

	}

	/// <summary>
	/// Marks a scan that decoded but was rejected for the expected MitaVoel category. The Illegal…
	/// subclasses below only narrow which category failed and add no data.
	/// </summary>
	public class IllegalCytebexBarcodeScannedErrorEvent : BarcodeScannedDataEvent {

		#region ctors

		public IllegalCytebexBarcodeScannedErrorEvent() {
		}

		public IllegalCytebexBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	}

	/// <summary>
	/// Carries no data of its own; the type alone marks a rejected calibration verification file
	/// scan.
	/// </summary>
	public class IllegalCalibrationVerificationFileBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalCalibrationVerificationFileBarcodeScannedErrorEvent() {
		}

		public IllegalCalibrationVerificationFileBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalCalibrationVerificationFileBarcodeScannedErrorEvent

	public class IllegalCalibrationVerificationVialBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalCalibrationVerificationVialBarcodeScannedErrorEvent() {
		}

		public IllegalCalibrationVerificationVialBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalCalibrationVerificationVialBarcodeScannedErrorEvent

	public class IllegalPseudoCartridgeBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors
		public IllegalPseudoCartridgeBarcodeScannedErrorEvent() {
		}

		public IllegalPseudoCartridgeBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalPseudoCartridgeBarcodeScannedErrorEvent

	/// <summary>
	/// Derives straight from BarcodeScannedDataEvent, not from
	/// IllegalCytebexBarcodeScannedErrorEvent, so a type check for the Illegal base does not match
	/// it.
	/// </summary>
	public class NoBarcodeScannedErrorEvent : BarcodeScannedDataEvent {
		#region ctors

		public NoBarcodeScannedErrorEvent() {
		}

		public NoBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // NoBarcodeScannedErrorEvent

	/// <summary>
	/// Restates ISerialNumberedMitaVoel, which the base class already implements.
	/// </summary>
	public class PseudoCartridgeScannedDataEvent : CytebexCartridgeScannedDataEvent, ISerialNumberedMitaVoel {

		#region ctors
		/// <summary>
		/// Sets the PseudoCartridge identifier and empty serial and expiration strings.
		/// </summary>
		public PseudoCartridgeScannedDataEvent() {
			_cytebexIdentifier = MitaVoelIdentifier.PseudoCartridge;
			SerialNumber = string.Empty;
			ExpirationDate = string.Empty;
		}
		#endregion ctors

		#region Public methods
		/// <summary>
		/// CytebexCartridgeScannedDataEvent does not override ToString, so base.ToString() resolves
		/// to the MitaVoel text and the serial number appears only once.
		/// </summary>
		public override string ToString() {
			return base.ToString() + ", " + string.Format( "SerialNumber: {0}, Expiration Date: {1}", SerialNumber, ExpirationDate );
		}
		#endregion Public methods
	} // PseudoCartridgeScannedDataEvent

	/// <summary>
	/// ScannerData is declared as the base event type, so any concrete subclass sent here must be
	/// in the XmlInclude list above.
	/// </summary>
	public class ScannerDiagnosticsCommandResponse {

		#region Public properties
		public ScannerDiagnosticsCommands Command { get; set; }
		public bool ExecutionSuccessful { get; set; }
		public BarcodeScannedDataEvent ScannerData { get; set; }
		#endregion Public properties

		#region ctors
		public ScannerDiagnosticsCommandResponse() {
		}
		#endregion ctors

	} // ScannerDiagnosticsCommandResponse

	public class IllegalTrayPresentBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalTrayPresentBarcodeScannedErrorEvent() {
		}

		public IllegalTrayPresentBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalTrayPresentBarcodeScannedErrorEvent

	public class IllegalTiltCalibrationCartridgeBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalTiltCalibrationCartridgeBarcodeScannedErrorEvent() {
		}

		public IllegalTiltCalibrationCartridgeBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalTiltCalibrationCartridgeBarcodeScannedErrorEvent

	/// <summary>
	/// Its constructors assign the base fields themselves instead of chaining to the base
	/// overloads. The implicit base() call has already set the same defaults, and the copy
	/// constructors then overwrite them.
	/// </summary>
	public class ScannerDiagnosticsScannedDataEvent : BarcodeScannedDataEvent {

		#region ctors
		public ScannerDiagnosticsScannedDataEvent() {
			RawData = string.Empty;
			SourceScannerType = ScannerType.Unknown;
			SourceScannerOrientation = ScannerOrientation.External;
			Symbology = BarcodeSymbology.Unknown;
			ImagePath = null;
		}

		public ScannerDiagnosticsScannedDataEvent( string data )
			: this() {
			RawData = data;
		}

		public ScannerDiagnosticsScannedDataEvent( string data, ScannerType sourceScannerType )
			: this( data ) {
			SourceScannerType = sourceScannerType;
		}

		public ScannerDiagnosticsScannedDataEvent( BarcodeScannedDataEvent original ) {
			RawData = original.RawData;
			SourceScannerType = original.SourceScannerType;
			SourceScannerOrientation = original.SourceScannerOrientation;
			Symbology = original.Symbology;
			ImagePath = original.ImagePath;
		}

		public ScannerDiagnosticsScannedDataEvent( IScannedDataEvent original ) {
			RawData = original.RawData;
			SourceScannerType = original.SourceScannerType;
			SourceScannerOrientation = original.SourceScannerOrientation;
			Symbology = original.Symbology;
			ImagePath = original.ImagePath;
		}
		#endregion ctors

		#region Public methods
		/// <summary>
		/// Unlike the base ToString, this omits ImagePath.
		/// </summary>
		public override string ToString() {
			return string.Format( "Scanner Type: {0}, Orientation: {1}, Symbol Type: {2}, RawData: {3}",
				SourceScannerType, SourceScannerOrientation, Symbology, RawData );
		}
		#endregion Public methods
	}

	public class TiltCalibrationCartridgeScannedDataEvent : CytebexCartridgeScannedDataEvent, ISerialNumberedMitaVoel {

		#region ctors
		/// <summary>
		/// Sets the TiltCalibration identifier and empty serial and expiration strings.
		/// </summary>
		public TiltCalibrationCartridgeScannedDataEvent() {
			_cytebexIdentifier = MitaVoelIdentifier.TiltCalibration;
			SerialNumber = string.Empty;
			ExpirationDate = string.Empty;
		}
		#endregion ctors

		#region Public methods
		public override string ToString() {
			return base.ToString() + ", " + string.Format( "SerialNumber: {0}, Expiration Date: {1}", SerialNumber, ExpirationDate );
		}
		#endregion Public methods
	} // TiltCalibrationCartridgeScannedDataEvent

	/// <summary>
	/// Name/value pair for scan manager op-log entries; the parameterless constructor gives two
	/// empty strings instead of nulls.
	/// </summary>
	public class ScanManagerOpLogEntryData {

		#region Public properties
		public string Name { get; set; }
		public string Value { get; set; }
		#endregion Public properties

		#region ctors
		public ScanManagerOpLogEntryData( string name, string value ) {
			Name = name;
			Value = value;
		}

		public ScanManagerOpLogEntryData() {
			Name = string.Empty;
			Value = string.Empty;
		}
		#endregion ctors

		#region Public methods

		public override string ToString() {
			return string.Format( "Name: {0}, Value: {1}", Name, Value );
		}
		#endregion Public methods
	} // ScanManagerOpLogEntryData

	public class UnexpectedBarcodeScannedDataEvent : BarcodeScannedDataEvent {

		#region Public properties
		/// <summary>
		/// The type the caller expected when a different barcode was read.
		/// </summary>
		public MitaVoelIdentifier ExpectedCartridgeType { get; set; }
		#endregion Public properties

		#region ctors
		/// <summary>
		/// Leaves ExpectedCartridgeType at the enum's default value rather than assigning Unknown
		/// explicitly.
		/// </summary>
		public UnexpectedBarcodeScannedDataEvent() {
		}

		/// <summary>
		/// When expectedType is omitted it defaults to MitaVoelIdentifier.Unknown.
		/// </summary>
		public UnexpectedBarcodeScannedDataEvent( IScannedDataEvent original,
			MitaVoelIdentifier expectedType = MitaVoelIdentifier.Unknown )
			: base( original ) {
			ExpectedCartridgeType = expectedType;
		}
		#endregion ctors

		#region Public methods

		/// <summary>
		/// Puts the expected type first and wraps the whole base text after "Details:".
		/// </summary>
		public override string ToString() {
			return string.Format( "Expected: {0}, Details: {1}",
				ExpectedCartridgeType.ToString(), base.ToString() );
		}
		#endregion Public methods

	} // UnexpectedBarcodeScannedDataEvent

	public class IllegalLinearitySetFileBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalLinearitySetFileBarcodeScannedErrorEvent() {
		}

		public IllegalLinearitySetFileBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalLinearitySetFileBarcodeScannedErrorEvent

	public class LinearitySetFileScannedDataEvent : QcFileScannedDataEvent {

		#region ctors
		/// <summary>
		/// Fixes the identifier to LinearitySetFile.
		/// </summary>
		public LinearitySetFileScannedDataEvent()
			: base( MitaVoelIdentifier.LinearitySetFile ) {
		}
		#endregion ctors

	} // LinearitySetFileScannedDataEvent

	public class IllegalLiquidQcFileBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalLiquidQcFileBarcodeScannedErrorEvent() {
		}

		public IllegalLiquidQcFileBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalLiquidQcFileBarcodeScannedErrorEvent

	public class LiquidQcFileScannedDataEvent : QcFileScannedDataEvent {

		#region ctors
		/// <summary>
		/// Fixes the identifier to LiquidQcFile.
		/// </summary>
		public LiquidQcFileScannedDataEvent()
			: base( MitaVoelIdentifier.LiquidQcFile ) {
		}
		#endregion ctors

	} // LiquidQcFileScannedDataEvent

	public class IllegalFluorescenceCalibrationCartridgeBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalFluorescenceCalibrationCartridgeBarcodeScannedErrorEvent() {
		}

		public IllegalFluorescenceCalibrationCartridgeBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalFluorescenceCalibrationCartridgeBarcodeScannedErrorEvent

	/// <summary>
	/// Adds one fluorescence value, FL1, printed as "Intensity".
	/// </summary>
	public class FluorescenceCalibrationCartridgeScannedDataEvent : CytebexCartridgeScannedDataEvent, ISerialNumberedMitaVoel {

		#region Public properties
		public string FL1 { get; set; }
		#endregion Public properties

		#region ctors
		/// <summary>
		/// Sets the FluorescenceCalibration identifier and empty serial and expiration strings; FL1
		/// stays null until assigned.
		/// </summary>
		public FluorescenceCalibrationCartridgeScannedDataEvent() {
			_cytebexIdentifier = MitaVoelIdentifier.FluorescenceCalibration;
			SerialNumber = string.Empty;
			ExpirationDate = string.Empty;
		}
		#endregion ctors

		#region Public methods
		public override string ToString() {
			return base.ToString() + ", " + string.Format( "SerialNumber: {0}, Expiration Date: {1}, Intensity: {2}",
				SerialNumber, ExpirationDate, FL1 );
		}
		#endregion Public methods

	} // FluorescenceCalibrationCartridgeScannedDataEvent

	public class OdCalibrationCartridgeScannedDataEvent : CytebexCartridgeScannedDataEvent, ISerialNumberedMitaVoel {

		#region Public properties
		public string OD1 { get; set; }
		public string OD2 { get; set; }
		public string OD3 { get; set; }
		public string OD4 { get; set; }
		#endregion Public properties

		#region ctors
		/// <summary>
		/// Sets the OdCalibration identifier and sets serial, expiration and all four OD strings to
		/// empty, so ToString never prints null for them.
		/// </summary>
		public OdCalibrationCartridgeScannedDataEvent() {
			_cytebexIdentifier = MitaVoelIdentifier.OdCalibration;
			SerialNumber = string.Empty;
			ExpirationDate = string.Empty;
			OD1 = string.Empty;
			OD2 = string.Empty;
			OD3 = string.Empty;
			OD4 = string.Empty;
		}
		#endregion ctors

		#region Public methods
		public override string ToString() {
			return base.ToString() + ", " + string.Format( "SerialNumber: {0}, ExpirationDate: {1}, OD1: {2}, OD2: {3}, OD3: {4} OD4: {5}",
				SerialNumber, ExpirationDate, OD1, OD2, OD3, OD4 );
		}
		#endregion Public methods
	} // OdCalibrationCartridgeScannedDataEvent

	public class IllegalOdCalibrationCartridgeBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent {

		#region ctors

		public IllegalOdCalibrationCartridgeBarcodeScannedErrorEvent() {
		}

		public IllegalOdCalibrationCartridgeBarcodeScannedErrorEvent( IScannedDataEvent original )
			: base( original ) {
		}
		#endregion ctors

	} // IllegalOdCalibrationCartridgeBarcodeScannedErrorEvent

	/// <summary>
	/// Adds the tray-present string and its lot parts, all null until assigned.
	/// </summary>
	public class TrayPresentScannedDataEvent : MitaVoelScannedDataEvent {

		#region Public properties
		public string TrayPresentIdentifier { get; set; }
		public string LotMajor { get; set; }
		public string LotMinor { get; set; }
		#endregion Public properties

		#region ctors
		public TrayPresentScannedDataEvent() {
			_cytebexIdentifier = MitaVoelIdentifier.TrayPresent;
		}

		/// <summary>
		/// Unlike the MitaVoel copy constructor, this one sets the identifier, so both constructors
		/// yield TrayPresent.
		/// </summary>
		public TrayPresentScannedDataEvent( IScannedDataEvent original ) : base( original ) {
			_cytebexIdentifier = MitaVoelIdentifier.TrayPresent;
		}
		#endregion ctors

		#region Public methods
		public override string ToString() {
			return base.ToString() + ", " + string.Format( "Tray Present String: {0}, Lot Major: {1}, Lot Minor: {2}",
				TrayPresentIdentifier, LotMajor, LotMinor );
		}
		#endregion Public methods
	}// TrayPresentScannedDataEvent

	/// <summary>
	/// ScanType is left at its enum default; ExpectedCartridgeType starts as Unknown.
	/// </summary>
	public class ScanCartridgeCommand {

		#region Public properties
		public CartridgeScanOperationType ScanType { get; set; }
		public MitaVoelIdentifier ExpectedCartridgeType { get; set; }
		public FieldOfViewSpecification FieldOfView { get; set; }
		#endregion Public properties

		#region ctors
		public ScanCartridgeCommand() {
			ExpectedCartridgeType = MitaVoelIdentifier.Unknown;
			// FieldOfView is created here so a command always carries a rectangle, by default 0,0
			// to 100,100.
			FieldOfView = new FieldOfViewSpecification();
		}
		#endregion ctors

	} // ScanCartridgeCommand

	/// <summary>
	/// Stores the four edges as uint, so no edge can be negative.
	/// </summary>
	public class FieldOfViewSpecification {

		#region Public properties
		public uint Top { get; set; }
		public uint Left { get; set; }
		public uint Bottom { get; set; }
		public uint Right { get; set; }
		#endregion Public properties

		#region ctors
		/// <summary>
		/// Default rectangle: Top 0, Left 0, Bottom 100, Right 100.
		/// </summary>
		public FieldOfViewSpecification() {
			Top = 0;
			Left = 0;
			Bottom = 100;
			Right = 100;
		}

		/// <summary>
		/// Stores the values as given, without comparing top with bottom or left with right.
		/// </summary>
		public FieldOfViewSpecification( uint top, uint left, uint bottom, uint right ) {
			Top = top;
			Left = left;
			Bottom = bottom;
			Right = right;
		}

		#endregion ctors

		#region Public methods
		public override string ToString() {
			return string.Format( "Top: {0}, Left: {1}, Bottom: {2}, Right: {3}", Top, Left, Bottom, Right );
		}

		#endregion Public methods
	} // FieldOfViewSpecification

	public class ScanCartridgeCommandResponse {

		#region Public properties
		public bool ScanSucceeded { get; set; }
		/// <summary>
		/// Declared as the base type, so a concrete result needs its XmlInclude entry to serialize.
		/// </summary>
		public BarcodeScannedDataEvent ScanResult { get; set; }
		#endregion Public properties

		#region ctors
		/// <summary>
		/// Defaults to success, so an instance built by a serializer that never sets ScanSucceeded
		/// reads as succeeded.
		/// </summary>
		public ScanCartridgeCommandResponse() : this( true ) {
		}

		public ScanCartridgeCommandResponse( bool success ) {
			ScanSucceeded = success;
		}
		#endregion ctors

		#region Public methods
		/// <summary>
		/// Returns an empty string whenever ScanResult is null, whatever ScanSucceeded holds.
		/// </summary>
		public override string ToString() {
			if ( ScanResult != null ) {
				return string.Format( "ScanResult: {0}", ScanResult.ToString() );
			} else {
				return string.Empty;
			}
		}
		#endregion Public methods

	} // ScanCartridgeCommandResponse

	/// <summary>
	/// The presentation-mode commands carry no fields; the type names the request.
	/// </summary>
	public class TurnPresentationModeOffCommand {
		#region ctors
		public TurnPresentationModeOffCommand() {
		}
		#endregion ctors
	} // TurnPresentationModeOffCommand

	public class TurnPresentationModeOffCommandResponse {
		#region  Public properties
		/// <summary>
		/// The constructor leaves Response at the enum's default value.
		/// </summary>
		public PresentationModeChangeResponse Response { get; set; }
		#endregion Public properties

		#region ctors
		public TurnPresentationModeOffCommandResponse() {
		}
		#endregion ctors
	} // TurnPresentationModeOffCommandResponse

	public class TurnPresentationModeOnCommand {
		#region ctors
		public TurnPresentationModeOnCommand() {
		}
		#endregion ctors
	} // TurnPresentationModeOnCommand

	public class TurnPresentationModeOnCommandResponse {
		#region  Public properties
		/// <summary>
		/// Left at the enum's default value until the responder sets it.
		/// </summary>
		public PresentationModeChangeResponse Response { get; set; }
		#endregion Public properties

		#region ctors
		public TurnPresentationModeOnCommandResponse() {
		}
		#endregion ctors
	} // TurnPresentationModeOnCommandResponse
}
