/*
 * Adds an article with a quantity to a user's cart and returns the created item as read back from
 * the repository. After the ownership check, one unit of work verifies the company, checks that
 * the cart offer type is configured and checks the article. Only then is the item created and
 * reloaded. Each failed article check becomes its own exception with the article code in the
 * message.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Carritos;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

using Extensiones = Dalrazo.Utilidades.StringExtensiones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos;

[CasoDeUso(typeof(IItemsCarritoCrea))]
public class ItemsCarritoCrea(IUnidadDeTrabajo p_unidadDeTrabajo
                                , IRepositorioDeCarritos p_repositorio
                                , UsuarioDePeticion p_usuario
                                , IRepositorioDeArticulos p_repositorioArticulos
                                , IServicioDeAjustes p_ajustes
                                , IVerificaciones p_verificaciones
                                ) : IItemsCarritoCrea
{
    private readonly IRepositorioDeCarritos repositorio = p_repositorio;
    private readonly IRepositorioDeArticulos repositorioArticulos = p_repositorioArticulos;
    private readonly IUnidadDeTrabajo unidadDeTrabajo = p_unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario = p_usuario;
    private readonly IServicioDeAjustes ajustes = p_ajustes;
    private readonly IVerificaciones verificaciones = p_verificaciones;

    public IItemsCarritoCrea.Item Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_gaart_cod, decimal p_c_uni1)
    {
        // Ownership is checked first. A mismatch throws NoPermitidoException without opening a
        // unit of work.
        if (this.usuario.Id != p_id.Hash)
            throw new NoPermitidoException();

        var v_item = this.unidadDeTrabajo.Ejecuta(() =>
        {
            // Company verification, the configuration check and the article check all run before
            // anything is written. Any of them throwing leaves the cart unchanged.
            this.verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            // Unlike the confirm and empty use cases, this check has no unit of work of its own.
            // It runs inside the enclosing one.
            this.ControlCarrito(p_empgrupo_cod, p_emp_cod);
            var v_resultado = this.repositorioArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod);
            Exception v_excepcion;
            // Each non-OK result picks an exception, and the single throw after the switch raises
            // it. Hidden-from-client and historic articles give NoPermitidoException, and a
            // missing article gives NoExisteException. Only OK returns a value from the lambda.
            switch (v_resultado)
            {
                case IRepositorioDeArticulos.VerificacionArticulo.NoVisiblePorCliente:
                    v_excepcion = new NoPermitidoException(string.Format(Recursos.CasosDeUso.Carritos.ItemsCarritoCrea.ArticuloNoPermitido, p_gaart_cod));
                    break;
                case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                    v_excepcion = new NoExisteException(string.Format(Recursos.CasosDeUso.Carritos.ItemsCarritoCrea.ArticuloNoExiste, p_gaart_cod));
                    break;
                case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                    v_excepcion = new NoPermitidoException(string.Format(Recursos.CasosDeUso.Carritos.ItemsCarritoCrea.ArticuloHistorico, p_gaart_cod));
                    break;
                case IRepositorioDeArticulos.VerificacionArticulo.OK:
                    // Creation returns the new item number, which is used to reload the full item
                    // record within the same unit of work.
                    var v_n_item = this.repositorio.CreaCarrito(p_empgrupo_cod, p_emp_cod, p_id, p_gaart_cod, p_c_uni1);
                    return this.repositorio.DameFichaItem(p_empgrupo_cod, p_emp_cod, p_id, v_n_item);
                // Any verification value not handled above throws NotSupportedException.
                default:
                    v_excepcion = new NotSupportedException();
                    break;
            }
            throw v_excepcion;
        }
         );
        // Maps the repository item field by field to the interface's Item record.
        return new(v_item.N_item, v_item.Gaart_cod, v_item.Gaart_des, v_item.Descrip, v_item.C_uni1, v_item.Gaunitip_uni1, v_item.Gaunitip_uni1_des, v_item.Pr_precio, v_item.Pj_dtomed, v_item.Importe, v_item.F_entrprev);
    }

    /// <summary>
    /// Expects to be called inside a unit of work. An empty or null cart offer type throws
    /// NoDisponibleException with this use case's message.
    /// </summary>
    private void ControlCarrito(string p_empgrupo_cod, string p_emp_cod)
    {
        if (Extensiones.IsNullOrEmpty(this.ajustes.Documentos(p_empgrupo_cod, p_emp_cod).Carrito.TipoOferta))
            throw new NoDisponibleException(Recursos.CasosDeUso.Carritos.ItemsCarritoCrea.SinConfigurar);
    }
}
