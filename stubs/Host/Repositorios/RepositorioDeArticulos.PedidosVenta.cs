// Stand-in of the data layer: whether a customer may order an article (the articles table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeArticulos
{
    /// <summary>As the article check: an article of the company that is not historic may be ordered.</summary>
    public (IRepositorioDeArticulos.VerificacionArticuloDocum, string) VerificaArticuloDocumCli(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, decimal p_c_uni1, DateTime p_f_documento) =>
        (VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod) switch
        {
            IRepositorioDeArticulos.VerificacionArticulo.Ok => IRepositorioDeArticulos.VerificacionArticuloDocum.Permitido,
            IRepositorioDeArticulos.VerificacionArticulo.NoExiste => IRepositorioDeArticulos.VerificacionArticuloDocum.NoExiste,
            IRepositorioDeArticulos.VerificacionArticulo.Historico => IRepositorioDeArticulos.VerificacionArticuloDocum.ArticuloHistorico,
            _ => IRepositorioDeArticulos.VerificacionArticuloDocum.NoPermitido,
        }, "");
}
