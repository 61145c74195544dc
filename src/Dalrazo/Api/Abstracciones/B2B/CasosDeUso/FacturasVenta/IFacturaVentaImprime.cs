namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;

public interface IFacturaVentaImprime
{
    /// <summary>The invoice printed as PDF bytes.</summary>
    byte[] EjecutaStream(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura);
}
