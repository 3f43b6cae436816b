/*
 * How a step locates its element: by element id or by XPath.
 */
namespace Web_MassUpdater_Tool
{
    public enum SelectorType
    {
        ID,
        XPATH
    }
}
