using Mivador;
namespace LORVIRA
{
    public class PossessController : CurrentBaseT<PossessController>
    {
    }
}
