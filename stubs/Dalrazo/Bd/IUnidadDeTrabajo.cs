// Stand-in for the platform's unit of work (Dalrazo.Bd.Servicios).
namespace Dalrazo.Bd.Servicios;

public interface IUnidadDeTrabajo
{
    T Ejecuta<T>(Func<T> p_trabajo);

    void Ejecuta(Action p_trabajo);
}
