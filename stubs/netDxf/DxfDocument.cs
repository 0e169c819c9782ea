// Stand-in for netDxf (2.1 API): DxfDocument, a drawing that is filled with entities and saved as DXF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using netDxf.Entities;

namespace netDxf
{
    public class DxfDocument
    {
        private readonly List<EntityObject> entities = new List<EntityObject>();

        /// <summary>
        /// The entity keeps its layer (with the layer's colour and line type) and its style, which
        /// the saved file lists in its tables.
        /// </summary>
        public void AddEntity(EntityObject entity)
        {
            this.entities.Add(entity);
        }

        /// <summary>
        /// Writes an ASCII DXF file (AutoCAD 2000, code page ANSI_1252); false when the file can't be
        /// written.
        /// </summary>
        public bool Save(string file)
        {
            string text = new DxfWriter().Write(this.entities);
            try
            {
                File.WriteAllText(file, text, Encoding.Latin1);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
