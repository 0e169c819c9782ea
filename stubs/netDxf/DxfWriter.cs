// Stand-in for netDxf (2.1 API): the DXF writer behind DxfDocument.Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using netDxf.Entities;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// Writes group code and value pairs: HEADER, TABLES, BLOCKS, ENTITIES. Tables list, by name,
    /// the layers, line types and styles that the entities use, and the entries every DXF file has
    /// (layer "0", style and dimension style "Standard").
    /// </summary>
    internal class DxfWriter
    {
        private readonly Dictionary<EntityObject, string> handles = new Dictionary<EntityObject, string>();
        private readonly Dictionary<EntityObject, List<string>> reactors = new Dictionary<EntityObject, List<string>>();
        private readonly Dictionary<string, string> recordHandles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Linetype> linetypes = new Dictionary<string, Linetype>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Layer> layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, TextStyle> styles = new Dictionary<string, TextStyle>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, DimensionStyle> dimensionStyles = new Dictionary<string, DimensionStyle>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, string>> blockRecords = new List<KeyValuePair<string, string>>();
        private readonly StringBuilder blocks = new StringBuilder();
        private StringBuilder output = new StringBuilder();
        private string owner;
        private StringBuilder outsideBlock;
        private string ownerOutsideBlock;
        private int seed;

        internal string Write(List<EntityObject> entities)
        {
            this.Register(Linetype.ByBlock);
            this.Register(Linetype.ByLayer);
            this.Register((Layer)null);
            this.Register((TextStyle)null);
            this.Register((DimensionStyle)null);
            this.BeginBlock("*Model_Space");
            this.EndBlock();
            this.BeginBlock("*Paper_Space");
            this.EndBlock();

            // Handles first, so that a hatch and the boundary it is tied to, or a leader and its
            // text, can name each other.
            foreach (EntityObject entity in entities)
                this.Handle(entity);
            foreach (EntityObject entity in entities)
            {
                if (entity is Hatch hatch && hatch.Associative)
                    foreach (HatchBoundaryPath path in hatch.BoundaryPaths)
                        foreach (EntityObject edge in path.Edges.FindAll(this.InDocument))
                            this.Reactor(edge, hatch);
                if (entity is Leader leader)
                    this.Reactor(leader.Annotation, leader);
            }
            StringBuilder entitySection = this.output;
            this.owner = this.blockRecords[0].Value;
            foreach (EntityObject entity in entities)
                entity.Write(this);

            // Only the LTYPE, LAYER, STYLE, DIMSTYLE and BLOCK_RECORD tables are written, and no
            // OBJECTS section follows the entities; netDxf's own writer also writes the VPORT
            // table with its "*Active" entry, the APPID table with "ACAD", and an OBJECTS section
            // holding the named object dictionary.
            this.output = new StringBuilder();
            this.Add(0, "SECTION");
            this.Add(2, "TABLES");
            this.Table("LTYPE", this.linetypes.Values, (linetype, table) => linetype.Write(this, table));
            this.Table("LAYER", this.layers.Values, (layer, table) => layer.Write(this, table));
            this.Table("STYLE", this.styles.Values, (style, table) => style.Write(this, table));
            this.Table("DIMSTYLE", this.dimensionStyles.Values, (style, table) => style.Write(this, table));
            this.Table("BLOCK_RECORD", this.blockRecords, (block, table) => this.Record("BLOCK_RECORD", table, "AcDbBlockTableRecord", block.Key, block.Value));
            this.Add(0, "ENDSEC");
            StringBuilder tables = this.output;

            this.output = new StringBuilder();
            this.Add(0, "SECTION");
            // The header holds only these three variables; netDxf writes the whole set of header
            // variables that the document carries, such as the insertion units and the angle base
            // and direction.
            this.Add(2, "HEADER");
            this.Add(9, "$ACADVER");
            this.Add(1, "AC1015");
            this.Add(9, "$DWGCODEPAGE");
            this.Add(3, "ANSI_1252");
            this.Add(9, "$HANDSEED");
            this.Add(5, (this.seed + 1).ToString("X"));
            this.Add(0, "ENDSEC");
            this.output.Append(tables);
            this.Add(0, "SECTION");
            this.Add(2, "BLOCKS");
            this.output.Append(this.blocks);
            this.Add(0, "ENDSEC");
            this.Add(0, "SECTION");
            this.Add(2, "ENTITIES");
            this.output.Append(entitySection);
            this.Add(0, "ENDSEC");
            this.Add(0, "EOF");
            return this.output.ToString();
        }

        #region Values
        internal void Add(int code, string value)
        {
            this.output.Append(code.ToString().PadLeft(3)).Append("\r\n");
            // The file is in code page ANSI_1252: characters out of it are written as \U+nnnn.
            foreach (char c in value)
            {
                if (c < 0x80 || (c >= 0xA0 && c <= 0xFF))
                    this.output.Append(c);
                else
                    this.output.Append("\\U+").Append(((int)c).ToString("X4"));
            }
            this.output.Append("\r\n");
        }

        internal void Add(int code, int value)
        {
            this.Add(code, value.ToString(CultureInfo.InvariantCulture));
        }

        internal void Add(int code, double value)
        {
            this.Add(code, value.ToString("0.0###############", CultureInfo.InvariantCulture));
        }

        internal void Add(int code, Vector2 value)
        {
            this.Add(code, value.X);
            this.Add(code + 10, value.Y);
        }

        internal void Add(int code, Vector3 value)
        {
            this.Add(code, value.X);
            this.Add(code + 10, value.Y);
            this.Add(code + 20, value.Z);
        }
        #endregion

        #region Handles
        private string NewHandle()
        {
            this.seed++;
            return this.seed.ToString("X");
        }

        internal string Handle(EntityObject entity)
        {
            if (!this.handles.TryGetValue(entity, out string handle))
            {
                handle = this.NewHandle();
                this.handles.Add(entity, handle);
            }
            return handle;
        }

        internal bool InDocument(EntityObject entity)
        {
            return this.handles.ContainsKey(entity);
        }

        private void Reactor(EntityObject entity, EntityObject reactor)
        {
            if (!this.reactors.ContainsKey(entity))
                this.reactors.Add(entity, new List<string>());
            this.reactors[entity].Add(this.Handle(reactor));
        }
        #endregion

        #region Tables
        // Each Register adds the entry under its name, unless one of that name is there, and gives
        // the name back.
        internal string Register(Linetype linetype)
        {
            this.linetypes.TryAdd(linetype.Name, linetype);
            return linetype.Name;
        }

        internal string Register(Layer layer)
        {
            layer = layer ?? new Layer("0");
            if (this.layers.TryAdd(layer.Name, layer))
                this.Register(layer.Linetype);
            return layer.Name;
        }

        internal string Register(TextStyle style)
        {
            style = style ?? new TextStyle("Standard", "txt");
            this.styles.TryAdd(style.Name, style);
            return style.Name;
        }

        internal string Register(DimensionStyle style)
        {
            style = style ?? new DimensionStyle("Standard");
            if (this.dimensionStyles.TryAdd(style.Name, style))
                this.Register(style.TextStyle);
            return style.Name;
        }

        internal string StyleHandle(TextStyle style)
        {
            return this.recordHandles["STYLE " + this.Register(style)];
        }

        private void Table<T>(string name, ICollection<T> records, Action<T, string> write)
        {
            string handle = this.NewHandle();
            this.Add(0, "TABLE");
            this.Add(2, name);
            this.Add(5, handle);
            this.Add(330, "0");
            this.Add(100, "AcDbSymbolTable");
            this.Add(70, records.Count);
            if (name == "DIMSTYLE")
                this.Add(100, "AcDbDimStyleTable");
            foreach (T record in records)
                write(record, handle);
            this.Add(0, "ENDTAB");
        }

        internal void Record(string type, string table, string subclass, string name, string handle = null)
        {
            handle = handle ?? this.NewHandle();
            this.recordHandles[type + " " + name] = handle;
            this.Add(0, type);
            this.Add(type == "DIMSTYLE" ? 105 : 5, handle);
            this.Add(330, table);
            this.Add(100, "AcDbSymbolTableRecord");
            this.Add(100, subclass);
            this.Add(2, name);
            this.Add(70, 0);
        }
        #endregion

        #region Entities
        /// <summary>
        /// The entity's common part, up to its subclass marker.
        /// </summary>
        internal void Entity(string type, EntityObject entity, string subclass)
        {
            this.reactors.TryGetValue(entity, out List<string> reactorHandles);
            this.Header(type, this.Handle(entity), reactorHandles, this.Register(entity.Layer), entity.Color, subclass);
        }

        private void Header(string type, string handle, List<string> reactorHandles, string layer, AciColor color, string subclass)
        {
            this.Add(0, type);
            this.Add(5, handle);
            if (reactorHandles != null)
            {
                this.Add(102, "{ACAD_REACTORS");
                foreach (string reactor in reactorHandles)
                    this.Add(330, reactor);
                this.Add(102, "}");
            }
            this.Add(330, this.owner);
            this.Add(100, "AcDbEntity");
            this.Add(8, layer);
            if (color != null && color.Index != AciColor.ByLayer.Index)
                this.Add(62, color.Index);
            this.Add(100, subclass);
        }

        /// <summary>
        /// Entities written after this go in a new block, till EndBlock; without a name it is the
        /// anonymous block of a dimension.
        /// </summary>
        internal string BeginBlock(string name = null)
        {
            name = name ?? "*D" + (this.blockRecords.Count - 1);
            string record = this.NewHandle();
            this.blockRecords.Add(new KeyValuePair<string, string>(name, record));
            this.outsideBlock = this.output;
            this.ownerOutsideBlock = this.owner;
            this.output = this.blocks;
            this.owner = record;
            this.Add(0, "BLOCK");
            this.Add(5, this.NewHandle());
            this.Add(330, record);
            this.Add(100, "AcDbEntity");
            this.Add(8, "0");
            this.Add(100, "AcDbBlockBegin");
            this.Add(2, name);
            this.Add(70, name.StartsWith("*D") ? 1 : 0);
            this.Add(10, new Vector3(0, 0, 0));
            this.Add(3, name);
            this.Add(1, "");
            return name;
        }

        internal void EndBlock()
        {
            this.Add(0, "ENDBLK");
            this.Add(5, this.NewHandle());
            this.Add(330, this.owner);
            this.Add(100, "AcDbEntity");
            this.Add(8, "0");
            this.Add(100, "AcDbBlockEnd");
            this.output = this.outsideBlock;
            this.owner = this.ownerOutsideBlock;
        }

        internal void Line(Vector2 start, Vector2 end, AciColor color)
        {
            this.Header("LINE", this.NewHandle(), null, "0", color, "AcDbLine");
            this.Add(10, new Vector3(start.X, start.Y, 0));
            this.Add(11, new Vector3(end.X, end.Y, 0));
        }

        /// <summary>
        /// A filled triangle.
        /// </summary>
        internal void Solid(Vector2 first, Vector2 second, Vector2 third, AciColor color)
        {
            this.Header("SOLID", this.NewHandle(), null, "0", color, "AcDbTrace");
            this.Add(10, new Vector3(first.X, first.Y, 0));
            this.Add(11, new Vector3(second.X, second.Y, 0));
            this.Add(12, new Vector3(third.X, third.Y, 0));
            this.Add(13, new Vector3(third.X, third.Y, 0));
        }

        #endregion
    }
}
