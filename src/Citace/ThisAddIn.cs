/*
 * Overrides CreateRibbonExtensibilityObject so the object handed out as the add-in's ribbon is a
 * new Ribbon1.
 */
namespace Citace
{
    public partial class ThisAddIn
    {
        protected override object CreateRibbonExtensibilityObject()
        {
            return new Ribbon1();
        }
    }
}
