/*
 * Empties a user's cart after checking that the request user owns it and that the company has a
 * cart offer type configured. The configuration check and the emptying run in two separate units
 * of work, in that order.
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

[CasoDeUso(typeof(ICarritosVacia))]
public class CarritosVacia(IUnidadDeTrabajo p_unidadDeTrabajo
                                , IRepositorioDeCarritos p_repositorio
                                , UsuarioDePeticion p_usuario
                                , IServicioDeAjustes p_ajustes
                                ) : ICarritosVacia
{
    private readonly IRepositorioDeCarritos repositorio = p_repositorio;
    private readonly IUnidadDeTrabajo unidadDeTrabajo = p_unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario = p_usuario;
    private readonly IServicioDeAjustes ajustes = p_ajustes;

    public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id)
    {
        // A mismatch between the request user and the cart owner's hash throws before settings are
        // read.
        if (this.usuario.Id != p_id.Hash)
            throw new NoPermitidoException();
        // Throws NoDisponibleException when the offer type is empty, so nothing is emptied for an
        // unconfigured company.
        this.ControlCarrito(p_empgrupo_cod, p_emp_cod);
        unidadDeTrabajo.Ejecuta(() =>
        {
            // Emptying is delegated entirely to the repository inside its own unit of work.
            this.repositorio.VaciaCarrito(p_empgrupo_cod, p_emp_cod, p_id);
        });
    }

    /// <summary>
    /// Same check as in the cart confirmation, but it uses this use case's own not-configured
    /// message.
    /// </summary>
    private void ControlCarrito(string p_empgrupo_cod, string p_emp_cod)
    {
        this.unidadDeTrabajo.Ejecuta(() =>
         {
             if (Extensiones.IsNullOrEmpty(this.ajustes.Documentos(p_empgrupo_cod, p_emp_cod).Carrito.TipoOferta))
                 throw new NoDisponibleException(Recursos.CasosDeUso.Carritos.CarritosVacia.SinConfigurar);
         }
        );
    }
}
