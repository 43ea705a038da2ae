namespace Sense.Algorithm.Chip
{
    /// <summary>Image view of the mark, chip and laser panels.</summary>
    public class FormMarkRender : RenderBase
    {
        /// <summary>Adds a labelled graphic (an item with the same Description is replaced) and redraws.</summary>
        public void AddShowObject(ObjectItem item)
        {
            Ui(() =>
            {
                if (item == null) return;
                if (LstGraphics == null) LstGraphics = new System.Collections.Generic.List<ObjectItem>();
                LstGraphics.RemoveAll(i => i != null && i.Description != null && i.Description == item.Description);
                LstGraphics.Add(item);
                Redraw();
            });
        }
    }
}
