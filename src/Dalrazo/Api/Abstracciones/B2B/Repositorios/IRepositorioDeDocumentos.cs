namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Models shared by the sales documents' validations (orders, offers).</summary>
public partial interface IRepositorioDeDocumentos
{
    /// <summary>A code looked up: Ok with its description, or not Ok with the reason.</summary>
    public record ResultadoValidacion(bool Ok, string Descrip);

    /// <summary>A line as the document's rules leave it; an empty article means the line no longer holds.</summary>
    public record LineaValida(string? Gaart_cod, string? Descrip, string? Gaalmnom_cod, string? Gaalmnom_des, decimal? Pr_precio, DateTime? F_entrprev, int? N_lin = null, decimal? C_uni1 = null, decimal? Pj_dtomed = null);
}
