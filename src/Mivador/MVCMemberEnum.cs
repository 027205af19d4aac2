/*
 * MVC roles, with AUTO as the zero default.
 */
namespace Mivador {
    public enum MVCMemberEnum {
        AUTO,
        MODEL,
        VIEW,
        CONTROLLER,
    }
}
