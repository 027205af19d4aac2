/*
 * Map editor widget identified by a key, able to toggle its unfocused display.
 */
namespace Mivador {
    public interface IMapEditWidget {
        string WidgetKey { get; }
        void SetItemUnfocused(bool unfocused);
    }
}
