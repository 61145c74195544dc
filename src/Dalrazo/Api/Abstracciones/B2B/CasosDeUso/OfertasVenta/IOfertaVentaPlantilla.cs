namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertaVentaPlantilla
{
    byte[] EjecutaStream(Tipo p_tipo);

    /// <summary>Completo and PorLineaDeOferta name the same template (the controller maps COMPLETO
    /// to Completo, the use case tests PorLineaDeOferta).</summary>
    public enum Tipo { Completo, Lineas, PorLineaDeOferta = Completo }
}
