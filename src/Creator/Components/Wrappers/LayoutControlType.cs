/*
 * Type codes for layout controls; the values are explicit and not sequential.
 */
namespace Creator.Components.Wrappers {
    public enum LayoutControlType {
        ShapeRoot = 0,
        Shape = 5,
        ShapeStack = 51,
        ItemComponent = 200
    }
}
