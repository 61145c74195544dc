namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>Rebuilds every search index.</summary>
public interface IGeneradorIndices
{
    void CrearIndice();
}
