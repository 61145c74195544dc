namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;

/// <summary>Rebuilds the search indexes.</summary>
public interface IBuscadorVentaCrea
{
    void Ejecuta();
}
