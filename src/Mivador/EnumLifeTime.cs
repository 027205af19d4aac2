/*
 * Two lifetimes: bound to the scene or to the whole game.
 */
namespace Mivador {
    public enum EnumLifeTime {
        LIFETIME_SCENE,
        LIFETIME_GAME
    }
}
