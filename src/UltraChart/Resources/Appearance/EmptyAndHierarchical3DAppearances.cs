/*
 * Holds the design-time appearance settings for two chart features: how empty data points are
 * drawn, and the layout options shared by the cone and pyramid 3D hierarchical charts. Every
 * settable property stores its value and then calls UpdateAll(false, true). Each property is
 * paired with a ShouldSerializeX/ResetX method, the naming pattern the .NET component model finds
 * by reflection to decide whether a value differs from its default and how to restore it.
 * EmptyAppearance also builds PointSet primitives from its point settings, and
 * EmptyAppearanceCollection stores instances and finds them by Key. Hierarchical3DAppearance keeps
 * the shared options, and Cone3DAppearance and Pyramid3DAppearance override Sort and Axis to give
 * them their own defaults.
 */
namespace Infragistics.UltraChart.Resources.Appearance {
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand an EmptyAppearance into its
    /// sub-properties instead of showing it as one opaque value.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EmptyAppearance : Infragistics.UltraChart.Resources.Appearance.ChartAppearance {
        /// <summary>
        /// Builds every sub-object against the given component, which is null when the
        /// parameterless constructor is used. Field initializers, including the random icon, have
        /// already run before this body. The assignments between the two SetNoUpdate calls go
        /// through setters that call UpdateAll, so keep any new initialisation inside that bracket
        /// and keep SetNoUpdate(false) as the last step.
        /// </summary>
        public EmptyAppearance(IChartComponent component) : 
                base(component) {
            this.SetNoUpdate(true);
            this.LineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle();
            // The new LineStyle is handed the component explicitly. The two paint elements below
            // are instead given this appearance as their parent by GetDefaultPointPE and
            // GetDefaultPE.
            this.LineStyle.SetComponent(component);
            this.PointPE = Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPointPE(this);
            this.PE = Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPE(this);
            // Written to the field directly rather than through the PointStyle setter, so this
            // step makes no UpdateAll call of its own. The PointStyle receives this appearance as
            // owner, its property name and the component.
            this._pointStyle = new Infragistics.UltraChart.Resources.Appearance.PointStyle(((Infragistics.UltraChart.Resources.Appearance.ChartAppearance)(this)), "PointStyle", component);
            this.SetNoUpdate(false);
        }
        
        /// <summary>
        /// Chains to the main constructor with a null component, so LineStyle and PointStyle are
        /// set up without one.
        /// </summary>
        public EmptyAppearance() : 
                this(null) {
        }
        
        /// <summary>
        /// Returns a new PaintElement on every call, owned by parent and named "PE". The same
        /// factory supplies the constructor's initial value, the value ResetPE restores and the
        /// reference ShouldSerializePE compares against. Changing what it builds therefore moves
        /// the default in all three places at once.
        /// </summary>
        public static Infragistics.UltraChart.Resources.Appearance.PaintElement GetDefaultPE(Infragistics.UltraChart.Resources.Appearance.EmptyAppearance parent) {
            Infragistics.UltraChart.Resources.Appearance.PaintElement paint = new Infragistics.UltraChart.Resources.Appearance.PaintElement(((Infragistics.UltraChart.Resources.Appearance.ChartAppearance)(parent)), "PE");
            return paint;
        }
        
        /// <summary>
        /// Counterpart for PointPE, named "PointPE". It also builds a fresh instance on each call,
        /// which the constructor, ResetPointPE and ShouldSerializePointPE rely on in the same way.
        /// </summary>
        public static Infragistics.UltraChart.Resources.Appearance.PaintElement GetDefaultPointPE(Infragistics.UltraChart.Resources.Appearance.EmptyAppearance parent) {
            Infragistics.UltraChart.Resources.Appearance.PaintElement paint = new Infragistics.UltraChart.Resources.Appearance.PaintElement(((Infragistics.UltraChart.Resources.Appearance.ChartAppearance)(parent)), "PointPE");
            return paint;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializePointStyle() {
            // Delegates to the PointStyle object, which decides whether any of its own settings
            // differ from its defaults.
            return this.PointStyle.ShouldSerialize();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetPointStyle() {
            // Resets the existing PointStyle in place instead of replacing the instance, so the
            // PointStyle setter and its UpdateAll call are not used here.
            this.PointStyle.Reset();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializePointPE() {
            // Builds a throwaway default and asks Match whether the current PointPE equals it. The
            // property is written only when Match reports a difference.
            return (this.PointPE.Match(Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPointPE(this)) == false);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetPointPE() {
            // Replaces the instance with a new default through the setter. ResetPointStyle and
            // ResetLineStyle differ: they reset their existing objects in place.
            this.PointPE = Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPointPE(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeLineStyle() {
            // As with PointStyle, the LineStyle object judges its own state.
            return this.LineStyle.ShouldSerialize();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetLineStyle() {
            this.LineStyle.Reset();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializePE() {
            // Same Match-against-a-fresh-default test as ShouldSerializePointPE, applied to the
            // main PE.
            return (this.PE.Match(Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPE(this)) == false);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetPE() {
            this.PE = Infragistics.UltraChart.Resources.Appearance.EmptyAppearance.GetDefaultPE(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeEnableLineStyle() {
            // The default is false, so the flag's own value is the answer: true means it differs
            // from the default and must be written. EnablePE, EnablePoint and ShowInLegend below
            // follow the same rule.
            return this.EnableLineStyle;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetEnableLineStyle() {
            this.EnableLineStyle = false;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeEnablePE() {
            return this.EnablePE;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetEnablePE() {
            this.EnablePE = false;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeEnablePoint() {
            return this.EnablePoint;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetEnablePoint() {
            this.EnablePoint = false;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeText() {
            // C# string != compares contents, so any text other than "Empty", including null, is
            // serialized.
            return (this.Text != DEFAULT_TEXT);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetText() {
            this.Text = DEFAULT_TEXT;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeShowInLegend() {
            return this.ShowInLegend;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetShowInLegend() {
            this.ShowInLegend = false;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool ShouldSerializeLegendDisplayType() {
            // PE is the default display type, so any other LegendEmptyDisplayType value counts as
            // changed.
            return (this.LegendDisplayType != Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType.PE);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected void ResetLegendDisplayType() {
            this.LegendDisplayType = Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType.PE;
        }
        
        /// <summary>
        /// Returns true as soon as any one member differs from its default. The || chain
        /// short-circuits, so later checks, including the Match tests that build throwaway paint
        /// elements, run only while everything before them is still at its default. Example: with
        /// Key "a", only ShouldSerializeKey runs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerialize() {
            if ((((((((((((this.ShouldSerializeKey() || this.ShouldSerializeEnableLineStyle()) 
                            || this.ShouldSerializeEnablePE()) 
                            || this.ShouldSerializeEnablePoint()) 
                            || this.ShouldSerializeLineStyle()) 
                            || this.ShouldSerializePE()) 
                            || this.ShouldSerializePointPE()) 
                            || this.ShouldSerializePointStyle()) 
                            || this.ShouldSerializeShowInLegend()) 
                            || this.ShouldSerializeText()) 
                            || this.ShouldSerializeLegendDisplayType()))) {
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Restores every value that ShouldSerialize checks and clears Key last. PE and PointPE
        /// receive new instances, while LineStyle and PointStyle are reset in place. A caller still
        /// holding the old paint elements is therefore no longer holding this appearance's current
        /// PE or PointPE.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void Reset() {
            this.ResetEnableLineStyle();
            this.ResetEnablePE();
            this.ResetEnablePoint();
            this.ResetLineStyle();
            this.ResetPE();
            this.ResetPointPE();
            this.ResetPointStyle();
            this.ResetShowInLegend();
            this.ResetText();
            this.ResetLegendDisplayType();
            this.ResetKey();
        }
        
        /// <summary>
        /// Exposes the icon chosen once per instance by the _RandomIcon initializer. It has no
        /// setter, so every GetPointSet call on the same instance uses the same icon.
        /// </summary>
        internal Infragistics.UltraChart.Shared.Styles.SymbolIcon RandomIcon {
            get {
                return this._RandomIcon;
            }
        }
        
        /// <summary>
        /// Picks the PointSet constructor from PointStyle.Icon. Character draws
        /// PointStyle.Character in PointStyle.CharacterFont. Random substitutes the fixed
        /// RandomIcon. Any other icon is passed straight through, together with
        /// PointStyle.IconSize. Example: if _RandomIcon holds 5 and Icon is Random, the set is
        /// built with icon 5 and IconSize, and a second call uses 5 again.
        /// </summary>
        internal Infragistics.UltraChart.Core.Primitives.PointSet GetPointSet(Infragistics.UltraChart.Core.Primitives.DataPoint[] points) {
            Infragistics.UltraChart.Shared.Styles.SymbolIcon icon = this.PointStyle.Icon;
            Infragistics.UltraChart.Core.Primitives.PointSet ps;
            switch (icon) {
                case Infragistics.UltraChart.Shared.Styles.SymbolIcon.Character:
                    ps = new Infragistics.UltraChart.Core.Primitives.PointSet(points, this.PointStyle.CharacterFont, this.PointStyle.Character);
                    break;
                case Infragistics.UltraChart.Shared.Styles.SymbolIcon.Random:
                    ps = new Infragistics.UltraChart.Core.Primitives.PointSet(points, this.RandomIcon, this.PointStyle.IconSize);
                    break;
                default:
                    ps = new Infragistics.UltraChart.Core.Primitives.PointSet(points, this.PointStyle.Icon, this.PointStyle.IconSize);
                    break;
            }
            // Each returned set gets the result of PointPE.Clone() rather than the PointPE
            // instance this appearance holds.
            ps.PE = this.PointPE.Clone();
            return ps;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeKey() {
            // Null and empty keys are both treated as unset, so neither is written out.
            if ((this.Key == null)) {
                return false;
            }
            return (this.Key.Length != 0);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetKey() {
            // Clears to null rather than to the empty string, which matches DefaultValue(null) on
            // Key.
            this.Key = null;
        }
        
        public override string ToString() {
            // Returns Key when it is non-empty; both null and "" fall back to the fixed text
            // "EmptyAppearance".
            if (((this.Key != null) 
                        && (this.Key.Length != 0))) {
                return this.Key;
            }
            return "EmptyAppearance";
        }
        /// <summary>
        /// Default for Text, used by ShouldSerializeText and ResetText. The _text initializer and
        /// the DefaultValue attribute on Text repeat the same literal instead of referencing this
        /// constant, so all three must change together.
        /// </summary>
        private const string DEFAULT_TEXT = "Empty";
        
        private Infragistics.UltraChart.Resources.Appearance.PointStyle _pointStyle;
        
        private Infragistics.UltraChart.Resources.Appearance.PaintElement _pointPE;
        
        private Infragistics.UltraChart.Shared.Styles.LineStyle _lineStyle;
        
        private Infragistics.UltraChart.Resources.Appearance.PaintElement _pE;
        
        /// <summary>
        /// The three enable flags and _showInLegend all start false, which is the default their
        /// ShouldSerialize and Reset methods assume.
        /// </summary>
        private bool _enableLineStyle;
        
        private bool _enablePE;
        
        private bool _enablePoint;
        
        private string _text = "Empty";
        
        private bool _showInLegend;

        /// <summary>
        /// Starts at PE, the value ShouldSerializeLegendDisplayType and ResetLegendDisplayType
        /// treat as the default.
        /// </summary>
        private Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType _LegendDisplayType = Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType.PE;

        /// <summary>
        /// Draws a value with ChartCore.RANDOM.Next(2, 8) and casts it to SymbolIcon. This happens
        /// once per instance during field initialization, so the icon stays fixed for that instance
        /// but may differ between instances.
        /// </summary>
        private Infragistics.UltraChart.Shared.Styles.SymbolIcon _RandomIcon = ((Infragistics.UltraChart.Shared.Styles.SymbolIcon)(Infragistics.UltraChart.Core.ChartCore.RANDOM.Next(2, 8)));
        
        private string _Key;

        /// <summary>
        /// Content visibility tells the designer serializer to write PointStyle's own properties
        /// instead of assigning a new object. ShouldSerializePointStyle and ResetPointStyle decide
        /// whether and how that happens.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [LocalizedDescriptionAttribute("SR_1054")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public Infragistics.UltraChart.Resources.Appearance.PointStyle PointStyle {
            get {
                return this._pointStyle;
            }
            // Like every setter in this document, this stores the value and then calls
            // UpdateAll(false, true). Callers must not assign null here, because
            // ShouldSerializePointStyle, ResetPointStyle and GetPointSet dereference PointStyle.
            set {
                _pointStyle = value;
                this.UpdateAll(false, true);
            }
        }

        /// <summary>
        /// Visible rather than Content, so the designer handles the PaintElement value as a whole.
        /// ShouldSerializePointPE decides whether it is written.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [LocalizedDescriptionAttribute("SR_1055")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public Infragistics.UltraChart.Resources.Appearance.PaintElement PointPE {
            get {
                return this._pointPE;
            }
            set {
                _pointPE = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [LocalizedDescriptionAttribute("SR_1056")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public Infragistics.UltraChart.Shared.Styles.LineStyle LineStyle {
            get {
                return this._lineStyle;
            }
            // Same rule as PointStyle: assign a non-null LineStyle, since ShouldSerializeLineStyle
            // and ResetLineStyle dereference it.
            set {
                _lineStyle = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [LocalizedDescriptionAttribute("SR_1057")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public Infragistics.UltraChart.Resources.Appearance.PaintElement PE {
            get {
                return this._pE;
            }
            set {
                _pE = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_1058")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public bool EnableLineStyle {
            get {
                return this._enableLineStyle;
            }
            set {
                _enableLineStyle = value;
                this.UpdateAll(false, true);
            }
        }

        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_1059")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public bool EnablePE {
            get {
                return this._enablePE;
            }
            set {
                _enablePE = value;
                this.UpdateAll(false, true);
            }
        }

        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_1060")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public bool EnablePoint {
            get {
                return this._enablePoint;
            }
            set {
                _enablePoint = value;
                this.UpdateAll(false, true);
            }
        }
        
        /// <summary>
        /// Localizable marks Text for per-culture resources in designer-generated code.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_1081")]
        [System.ComponentModel.DefaultValueAttribute("Empty")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.LocalizableAttribute(true)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public string Text {
            get {
                return this._text;
            }
            set {
                _text = value;
                this.UpdateAll(false, true);
            }
        }

        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_1062")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public bool ShowInLegend {
            get {
                return this._showInLegend;
            }
            set {
                _showInLegend = value;
                this.UpdateAll(false, true);
            }
        }

        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType.PE)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public Infragistics.UltraChart.Shared.Styles.LegendEmptyDisplayType LegendDisplayType {
            get {
                return this._LegendDisplayType;
            }
            set {
                _LegendDisplayType = value;
                this.UpdateAll(false, true);
            }
        }
        
        /// <summary>
        /// Virtual, like ShouldSerializeKey and ResetKey, so a subclass can change the key's
        /// storage and its default handling together.
        /// </summary>
        [LocalizedDescriptionAttribute("SR_20063_05")]
        [System.ComponentModel.DefaultValueAttribute((string)null)]
        public virtual string Key {
            get {
                return this._Key;
            }
            set {
                _Key = value;
                this.UpdateAll(false, true);
            }
        }
    }
    
    /// <summary>
    /// The editor type is given as an assembly-qualified name string, so this assembly needs no
    /// compile-time reference to the design-time assembly.
    /// </summary>
    [System.ComponentModel.EditorAttribute("Infragistics.UltraChart.Resources.Editor.EmptyAppearanceCollectionEditor, Infragistics2.Win.Ul" +
        "traChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyTo" +
        "ken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EmptyAppearanceCollection : Infragistics.UltraChart.Resources.ChartCollectionBase {
        /// <summary>
        /// Chains with a null component to the constructor that passes the component to the base
        /// collection.
        /// </summary>
        public EmptyAppearanceCollection() : 
                this(null) {
        }
        
        public EmptyAppearanceCollection(IChartComponent chartComponent) : 
                base(chartComponent) {
        }
        
        /// <summary>
        /// Typed wrapper that forwards to AddItem and returns whatever AddItem returns.
        /// </summary>
        public virtual int Add(Infragistics.UltraChart.Resources.Appearance.EmptyAppearance item) {
            return this.AddItem(item);
        }
        
        /// <summary>
        /// Reads go through an as cast, so an item at the index that is not an EmptyAppearance
        /// reads as null instead of throwing. Writes pass the value to SetItem without a check
        /// here.
        /// </summary>
        public Infragistics.UltraChart.Resources.Appearance.EmptyAppearance this[int index] {
            get {
                return (this.GetItem(index) as Infragistics.UltraChart.Resources.Appearance.EmptyAppearance);
            }
            set {
                this.SetItem(index, value);
            }
        }
        
        /// <summary>
        /// Scans in enumeration order and returns the first match, so with duplicate keys the later
        /// items cannot be reached through this method. String == compares contents and matches
        /// null to null, so FromKey(null) returns the first appearance whose Key is null. It
        /// returns null when nothing matches. Because foreach casts each element to
        /// EmptyAppearance, an element of another type would throw here, unlike the indexer.
        /// </summary>
        public virtual Infragistics.UltraChart.Resources.Appearance.EmptyAppearance FromKey(string key) {
            foreach (Infragistics.UltraChart.Resources.Appearance.EmptyAppearance appearance in this) {
                if ((appearance.Key == key)) {
                    return appearance;
                }
            }
            return null;
        }
    }
    
    /// <summary>
    /// Abstract base for the cone and pyramid appearances. It keeps the sort order, axis mode,
    /// spacing, the others-category threshold and text, and a labels sub-object, with defaults
    /// Descending, HeightAndRadius, 0, 3 and "Others".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class Hierarchical3DAppearance : Infragistics.UltraChart.Resources.Appearance.ChartTypeAppearance, IOthersCategory {
        /// <summary>
        /// These initializers are the base defaults. Cone3DAppearance and Pyramid3DAppearance
        /// declare their own _Sort and _Axis and override the properties, so for those classes
        /// these two fields are not read through Sort or Axis.
        /// </summary>
        private Infragistics.UltraChart.Shared.Styles.SortStyle _Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Descending;
        
        private Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis _Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius;
        
        private double _Spacing;

        private double _OthersCategoryPercent = 3;
        
        private string _OthersCategoryText = "Others";
        
        private Infragistics.UltraChart.Resources.Appearance.HierarchicalChart3DLabelsAppearance _Labels;
        
        /// <summary>
        /// Protected because the class is abstract. It chains with a null component, so Labels is
        /// then built without one.
        /// </summary>
        protected Hierarchical3DAppearance() : 
                this(null) {
        }

        protected Hierarchical3DAppearance(IChartComponent chartComponent) : 
                base(chartComponent) {
            // Labels is created once here and has no setter. SetComponent later passes any new
            // component on to this same object.
            this._Labels = new Infragistics.UltraChart.Resources.Appearance.HierarchicalChart3DLabelsAppearance(chartComponent);
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_25")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.SortStyle.Descending)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual Infragistics.UltraChart.Shared.Styles.SortStyle Sort {
            get {
                return this._Sort;
            }
            set {
                // Unlike Spacing and OthersCategoryPercent, Sort and Axis are stored without
                // validation.
                _Sort = value;
                this.UpdateAll(false, true);
            }
        }

        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_26")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis Axis {
            get {
                return this._Axis;
            }
            set {
                _Axis = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_30")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual double Spacing {
            get {
                return this._Spacing;
            }
            set {
                // The range check against 0 and 1 runs before _Spacing is written, so a value is
                // tested before it can replace the current spacing.
                this.ValidatePropertyDouble("Spacing", value, 0, 1);
                _Spacing = value;
                this.UpdateAll(false, true);
            }
        }

        [LocalizedDescriptionAttribute("SR_20062_31")]
        [System.ComponentModel.DefaultValueAttribute(3d)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual double OthersCategoryPercent {
            get {
                return this._OthersCategoryPercent;
            }
            set {
                // Same pattern as Spacing, here with bounds 0 and 100, which treats the value as a
                // percentage.
                this.ValidatePropertyDouble("OthersCategoryPercent", value, 0, 100);
                _OthersCategoryPercent = value;
                this.UpdateAll(false, true);
            }
        }
        
        [LocalizedDescriptionAttribute("SR_20062_32")]
        [System.ComponentModel.DefaultValueAttribute("Others")]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual string OthersCategoryText {
            get {
                return this._OthersCategoryText;
            }
            set {
                // Any string is accepted, including null, which ShouldSerializeOthersCategoryText
                // then treats as changed because it is not equal to "Others".
                _OthersCategoryText = value;
                this.UpdateAll(false, true);
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSort() {
            // The subclasses override this to compare against Ascending instead. ShouldSerialize
            // calls it virtually, so each class is tested against its own default.
            return (this.Sort != Infragistics.UltraChart.Shared.Styles.SortStyle.Descending);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetSort() {
            this.Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Descending;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeAxis() {
            return (this.Axis != Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetAxis() {
            this.Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSpacing() {
            // Exact comparison, so any nonzero spacing, however small, is serialized.
            return (this.Spacing != 0);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetSpacing() {
            this.Spacing = 0;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeOthersCategoryPercent() {
            // Exact double comparison with 3: a value of 3.0 counts as the default, while 3.0001
            // is written out.
            return (this.OthersCategoryPercent != 3);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetOthersCategoryPercent() {
            this.OthersCategoryPercent = 3;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeOthersCategoryText() {
            return (this.OthersCategoryText != "Others");
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetOthersCategoryText() {
            this.OthersCategoryText = "Others";
        }

        /// <summary>
        /// Read-only, and Content visibility makes the designer write the labels' inner settings
        /// rather than assign a new object. Since there is no setter, this is how persisted label
        /// settings get restored.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual Infragistics.UltraChart.Resources.Appearance.HierarchicalChart3DLabelsAppearance Labels {
            get {
                return this._Labels;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeLabels() {
            // Delegates to the labels object, which judges its own settings.
            return this.Labels.ShouldSerialize();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetLabels() {
            // Resets the existing labels object in place; no new instance is created.
            this.Labels.Reset();
        }
        
        /// <summary>
        /// The base takes the component first, then Labels follows. The labels object was created
        /// with the component given at construction, so this keeps it with the appearance when the
        /// appearance is given another component.
        /// </summary>
        public override void SetComponent(IChartComponent chartComponent) {
            base.SetComponent(chartComponent);
            this.Labels.SetComponent(chartComponent);
        }
        
        /// <summary>
        /// Short-circuiting OR over the six per-property checks. Because the Axis and Sort checks
        /// are virtual, a Cone3DAppearance with Sort Ascending and Axis HeightWithSlopeConstant
        /// counts as at its default for those two, although those values differ from the base
        /// defaults.
        /// </summary>
        public override bool ShouldSerialize() {
            if ((((((this.ShouldSerializeAxis() || this.ShouldSerializeLabels()) 
                        || this.ShouldSerializeOthersCategoryPercent()) 
                        || this.ShouldSerializeOthersCategoryText()) 
                        || this.ShouldSerializeSort()) 
                        || this.ShouldSerializeSpacing())) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Not an override. It calls the virtual resets, so the subclass overrides set Sort and
        /// Axis to their own defaults, while Labels is reset in place.
        /// </summary>
        public virtual void Reset() {
            this.ResetAxis();
            this.ResetLabels();
            this.ResetOthersCategoryPercent();
            this.ResetOthersCategoryText();
            this.ResetSort();
            this.ResetSpacing();
        }
    }
    
    /// <summary>
    /// Cone appearance with the same options as Hierarchical3DAppearance. It changes the defaults
    /// of Sort to Ascending and Axis to HeightWithSlopeConstant by keeping its own backing fields
    /// and overriding the Sort and Axis properties along with their ShouldSerialize and Reset
    /// methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Cone3DAppearance : Infragistics.UltraChart.Resources.Appearance.Hierarchical3DAppearance {
        /// <summary>
        /// Backing fields for the overridden Sort and Axis. Their initializers are this class's
        /// defaults and must agree with ShouldSerializeSort, ResetSort, ShouldSerializeAxis and
        /// ResetAxis below.
        /// </summary>
        private Infragistics.UltraChart.Shared.Styles.SortStyle _Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending;
        
        private Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis _Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant;
        
        /// <summary>
        /// Implicitly calls the protected parameterless base constructor, so Labels is created with
        /// a null component.
        /// </summary>
        public Cone3DAppearance() {
        }
        
        public Cone3DAppearance(IChartComponent chartComponent) : 
                base(chartComponent) {
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_25")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public override Infragistics.UltraChart.Shared.Styles.SortStyle Sort {
            get {
                return this._Sort;
            }
            set {
                _Sort = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_26")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public override Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis Axis {
            get {
                return this._Axis;
            }
            set {
                _Axis = value;
                this.UpdateAll(false, true);
            }
        }
        
        /// <summary>
        /// Compares against Ascending, so a cone at its own default is not written out. Example:
        /// setting Sort to Descending makes this return true, even though Descending is the base
        /// default.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool ShouldSerializeSort() {
            return (this.Sort != Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ResetSort() {
            this.Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending;
        }
        
        /// <summary>
        /// Compares against HeightWithSlopeConstant, the value this class's _Axis starts with and
        /// ResetAxis restores.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool ShouldSerializeAxis() {
            return (this.Axis != Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ResetAxis() {
            this.Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant;
        }
    }
    
    /// <summary>
    /// Pyramid appearance, built exactly like Cone3DAppearance: own Sort and Axis backing fields
    /// with defaults Ascending and HeightWithSlopeConstant, and overrides that test and restore
    /// those values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Pyramid3DAppearance : Infragistics.UltraChart.Resources.Appearance.Hierarchical3DAppearance {
        private Infragistics.UltraChart.Shared.Styles.SortStyle _Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending;
        
        private Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis _Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant;
        
        /// <summary>
        /// Like the cone, this implicitly uses the protected parameterless base constructor, so
        /// Labels starts with a null component.
        /// </summary>
        public Pyramid3DAppearance() {
        }
        
        public Pyramid3DAppearance(IChartComponent chartComponent) : 
                base(chartComponent) {
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_25")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public override Infragistics.UltraChart.Shared.Styles.SortStyle Sort {
            get {
                return this._Sort;
            }
            set {
                _Sort = value;
                this.UpdateAll(false, true);
            }
        }
        
        [Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [LocalizedDescriptionAttribute("SR_20062_26")]
        [System.ComponentModel.DefaultValueAttribute(Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightAndRadius)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public override Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis Axis {
            get {
                return this._Axis;
            }
            set {
                _Axis = value;
                this.UpdateAll(false, true);
            }
        }
        
        /// <summary>
        /// Compares against Ascending so that a pyramid at its own default sort is not serialized,
        /// while the base Descending now counts as a change.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool ShouldSerializeSort() {
            return (this.Sort != Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ResetSort() {
            this.Sort = Infragistics.UltraChart.Shared.Styles.SortStyle.Ascending;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected override bool ShouldSerializeAxis() {
            return (this.Axis != Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant);
        }
        
        /// <summary>
        /// Restores this class's own default through the overridden Axis setter, which writes the
        /// pyramid's backing field rather than the base one.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ResetAxis() {
            this.Axis = Infragistics.UltraChart.Shared.Styles.HierarchicalChartAxis.HeightWithSlopeConstant;
        }
    }
}
