namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaPlantilla
{
    byte[] EjecutaStream(Tipo p_tipo);

    /// <summary>Completo is the whole-order template, which the use case calls Total.</summary>
    public enum Tipo { Lineas, Total, Completo = Total }
}
