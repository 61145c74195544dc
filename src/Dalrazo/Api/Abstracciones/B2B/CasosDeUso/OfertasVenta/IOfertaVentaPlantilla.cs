namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertaVentaPlantilla
{
    byte[] EjecutaStream(Tipo p_tipo);

    /// <summary>Lineas and PorLineaDeOferta name the same template (the controller maps LINEAS
    /// to Lineas, the use case tests PorLineaDeOferta).</summary>
    public enum Tipo { Completo, Lineas, PorLineaDeOferta = Lineas }
}
