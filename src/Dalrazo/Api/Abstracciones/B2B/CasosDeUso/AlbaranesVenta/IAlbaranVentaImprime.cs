namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;

public interface IAlbaranVentaImprime
{
    /// <summary>The delivery note printed as PDF bytes.</summary>
    byte[] EjecutaStream(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran);
}
