namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the sales orders read of the articles.</summary>
public partial interface IRepositorioDeArticulos
{
    /// <summary>The answer of an article check; each spelling the callers use.</summary>
    public enum VerificacionArticulo { Ok, NoExiste, NoPermitido, Historico, CorrectoSinControlStock, Correcto = Ok }

    public enum VerificacionArticuloDocum { Permitido, NoExiste, NoPermitido, ArticuloHistorico, NoPermitidaArticuloDocum, NoPermitidaArticuloLote }

    VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string? p_gaart_cod);

    /// <summary>Whether the customer may order the quantity of the article at the date; with the
    /// warehouse at fault when a lot check fails.</summary>
    (VerificacionArticuloDocum, string) VerificaArticuloDocumCli(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, decimal p_c_uni1, DateTime p_f_documento);
}
