using Mivador;
namespace LORVIRA
{
    public class CameraController : CurrentBaseT<CameraController>
    {
    }
}
