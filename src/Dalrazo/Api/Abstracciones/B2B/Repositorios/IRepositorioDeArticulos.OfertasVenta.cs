namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What sales offers read of the articles.</summary>
public partial interface IRepositorioDeArticulos
{
    /// <summary>The article exists in the company and may be sold.</summary>
    VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod);

    public enum VerificacionArticulo { Ok, NoExiste, NoPermitido, Historico }
}
