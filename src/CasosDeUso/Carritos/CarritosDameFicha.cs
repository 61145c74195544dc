/*
 * Returns the totals of a user's cart: currency, line amount, discount, tax, the amount in
 * Importe_rec and total. The call only succeeds when the request user matches the cart owner. The
 * company check and the cart read share one unit of work.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos;

[CasoDeUso(typeof(ICarritosDameFicha))]
public class CarritosDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo
                                , IRepositorioDeCarritos p_repositorio
                                , UsuarioDePeticion p_usuario
                                , IVerificaciones p_verificaciones
                                ) : ICarritosDameFicha
{
    private readonly IRepositorioDeCarritos repositorio = p_repositorio;
    private readonly IUnidadDeTrabajo unidadDeTrabajo = p_unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario = p_usuario;
    private readonly IVerificaciones verificaciones = p_verificaciones;

    public ICarritosDameFicha.Carrito Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id)
    {
        // Ownership is checked before any unit of work starts. A mismatch throws
        // NoPermitidoException.
        if (usuario.Id != p_id.Hash)
            throw new NoPermitidoException();

        return this.unidadDeTrabajo.Ejecuta(() =>
        {
            // Runs before the cart read, so an invalid company stops the call before any cart data
            // is loaded.
            this.verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            var v_carrito = this.repositorio.DameCarrito(p_empgrupo_cod, p_emp_cod, p_id);
            // Copies only the currency and amount fields of the repository cart into the interface
            // record.
            return new ICarritosDameFicha.Carrito(v_carrito.Monedas_cod, v_carrito.Monedas_des, v_carrito.Importe_lineas, v_carrito.Importe_dto, v_carrito.Importe_total, v_carrito.Importe_impuesto, v_carrito.Monedas_iso, v_carrito.Importe_rec);
        });
    }
}
