// Stand-in of the data layer: what the sales orders check of the articles (the articles table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeArticulos
{
    public IRepositorioDeArticulos.VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string? p_gaart_cod) =>
        Articulos.Any(a => a.Empgrupo_cod == p_empgrupo_cod && string.Equals(a.Gaart_cod, p_gaart_cod, StringComparison.OrdinalIgnoreCase))
            ? IRepositorioDeArticulos.VerificacionArticulo.Ok
            : IRepositorioDeArticulos.VerificacionArticulo.NoExiste;

    public (IRepositorioDeArticulos.VerificacionArticuloDocum, string) VerificaArticuloDocumCli(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, decimal p_c_uni1, DateTime p_f_documento) =>
        VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod) == IRepositorioDeArticulos.VerificacionArticulo.Ok
            ? (IRepositorioDeArticulos.VerificacionArticuloDocum.Permitido, "")
            : (IRepositorioDeArticulos.VerificacionArticuloDocum.NoExiste, "");
}
