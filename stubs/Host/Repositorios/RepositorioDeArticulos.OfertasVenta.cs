// Stand-in of the data layer: what sales offers read of the articles.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeArticulos
{
    public IRepositorioDeArticulos.VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod) =>
        Articulos.Any(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod)
            ? IRepositorioDeArticulos.VerificacionArticulo.Ok
            : IRepositorioDeArticulos.VerificacionArticulo.NoExiste;
}
