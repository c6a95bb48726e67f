/*
 * STAND-IN for the flow editor's parser node framework (namespace FVIL.Parser), which cannot be
 * had here. Only the members that ParserNodeCorrEdgeSupport uses and overrides: the node base with
 * its input and output slots and its overlay, saving and loading by ISerializable, copying
 * parameters between nodes, and the property-dialog interface.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FVIL.Forms;
using FVIL.GDI;

namespace FVIL.Parser
{
    /// <summary>Display levels the editor passes to ChangeVisibleLevel; the node only hands them on.</summary>
    public enum VisibleLevel
    {
    }

    /// <summary>One input or output slot of a node.</summary>
    public class ParserProperty
    {
        public object Data { get; set; }

        /// <param name="name">Shown by the editor; this stand-in keeps only the data.</param>
        /// <param name="type">Type the slot takes.</param>
        /// <param name="flag">Editor option of the slot.</param>
        public ParserProperty(string name, object data, Type type, bool flag)
        {
            Data = data;
        }
    }

    public interface IParserNodePropertyDialog
    {
        Form Create(CFviImageView view, params object[] options);
    }

    [Serializable]
    public abstract class ParserNodeUnit : ISerializable, IDisposable
    {
        public string Name { get; set; }
        public string ImageKey { get; set; }
        public List<ParserProperty> DataIn { get; } = new List<ParserProperty>();
        public List<ParserProperty> DataOut { get; } = new List<ParserProperty>();
        public CFviOverlay OverlayOut { get; } = new CFviOverlay();

        protected ParserNodeUnit() { }

        /// <summary>
        /// Restores Name, ImageKey and every stored entry that names a writable public property,
        /// in the order they were stored, then calls Setup.
        /// </summary>
        protected ParserNodeUnit(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                PropertyInfo property = GetType().GetProperty(entry.Name);
                if (null != property && null != property.GetSetMethod())
                    property.SetValue(this, entry.Value, null);
            }
            Setup();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("ImageKey", ImageKey);
        }

        /// <summary>Grows the list with empty slots, or shrinks it, to n entries.</summary>
        protected void Resize(List<ParserProperty> list, int n)
        {
            while (list.Count > n)
                list.RemoveAt(list.Count - 1);
            while (list.Count < n)
                list.Add(null);
        }

        /// <summary>Copies the public writable properties of a node of the same type.</summary>
        public virtual object CopyFrom(object src)
        {
            if (null == src || src.GetType() != GetType())
                return this;
            foreach (PropertyInfo property in GetType().GetProperties())
                if (property.CanRead && null != property.GetSetMethod() && 0 == property.GetIndexParameters().Length)
                    property.SetValue(this, property.GetValue(src, null), null);
            return this;
        }

        public virtual void Setup() { }
        public virtual void Dispose() { }

        public virtual void SetupOverlay(CFviImageView view)
        {
            if (!view.Display.Overlays.Contains(OverlayOut))
                view.Display.Overlays.Add(OverlayOut);
        }

        public virtual void DisposeOverlay(CFviImageView view)
        {
            view.Display.Overlays.Remove(OverlayOut);
        }

        public virtual void Execute(object sender, EventArgs e) { }
        public virtual void Update(object sender, EventArgs e) { }
        public virtual void Prepare(object sender, EventArgs e) { }
        public virtual void Restore(object sender, EventArgs e) { }
        public virtual void Reset(object sender, EventArgs e) { }
        public virtual void Draw(CFviImageView view) { }
        public virtual void Clear(CFviImageView view) { }
        public virtual void ChangeVisibleLevel(VisibleLevel level) { }
    }
}
