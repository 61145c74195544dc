namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the sales orders check of the articles.</summary>
public partial interface IRepositorioDeArticulos
{
    public enum VerificacionArticuloDocum { Permitido, NoExiste, NoPermitido, ArticuloHistorico, NoPermitidaArticuloDocum, NoPermitidaArticuloLote }

    /// <summary>Whether the customer may order the quantity of the article at the date; with the
    /// warehouse at fault when a lot check fails.</summary>
    (VerificacionArticuloDocum, string) VerificaArticuloDocumCli(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, decimal p_c_uni1, DateTime p_f_documento);
}
