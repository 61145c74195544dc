/*
 * Extension methods that turn the result objects of the B2B customer use cases (customers,
 * consumption, contacts, addresses and observations) into the response models the controllers
 * return. Every conversion comes as a pair: an [Obsolete] AModeloDeRespuesta and a
 * ModeloDeRespuesta, and both bodies pass the value unchanged to the same static
 * AModeloDeRespuesta factory on the response type, so the two give the same result. The using
 * aliases are needed because several use-case interfaces each nest a type named Cliente. No state
 * is kept, so calls may come in any order.
 */
using System;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using ActualizaCliente = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesActualiza.Cliente;
using CreaCliente = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesCrea.Cliente;
using DameFichaCliente = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesDameFicha.Cliente;
using DameListaCliente = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesDameLista.Resultados.ResultadosCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// Callers pick an overload only by the compile-time type of the value; for example an
    /// IClientesCrea.Cliente resolves to the CreaCliente pair and yields a ClientesCreaOkCliente.
    /// </summary>
    public static class Extensiones
    {
        #region Clientes
        /// <summary>
        /// [Obsolete] has no message and no error flag, so existing callers still compile and get
        /// only a warning; ModeloDeRespuesta below gives the same result without it.
        /// </summary>
        [Obsolete]
        public static ClientesActualizaOkCliente AModeloDeRespuesta(this ActualizaCliente p_valor)
        {
            // This names the static factory on the response type, not this extension, so it is a
            // plain delegation rather than recursion; p_valor gets no null check here.
            return ClientesActualizaOkCliente.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Non-obsolete twin of the method above; both bodies call the same factory, so the old and
        /// new names cannot return different results.
        /// </summary>
        public static ClientesActualizaOkCliente ModeloDeRespuesta(this ActualizaCliente p_valor)
        {
            return ClientesActualizaOkCliente.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Same pairing for the create use case, keyed on the CreaCliente alias of
        /// IClientesCrea.Cliente.
        /// </summary>
        [Obsolete]
        public static ClientesCreaOkCliente AModeloDeRespuesta(this CreaCliente p_valor)
        {
            return ClientesCreaOkCliente.AModeloDeRespuesta(p_valor);
        }
        public static ClientesCreaOkCliente ModeloDeRespuesta(this CreaCliente p_valor)
        {
            return ClientesCreaOkCliente.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Receiver is the IClientesDameFicha.Cliente alias, which shares its simple name with the
        /// other Cliente types, hence the alias.
        /// </summary>
        [Obsolete]
        public static ClientesDameFichaOkCliente AModeloDeRespuesta(this DameFichaCliente p_valor)
        {
            return ClientesDameFichaOkCliente.AModeloDeRespuesta(p_valor);
        }
        public static ClientesDameFichaOkCliente ModeloDeRespuesta(this DameFichaCliente p_valor)
        {
            return ClientesDameFichaOkCliente.AModeloDeRespuesta(p_valor);
        }



        /// <summary>
        /// The receiver is the nested ResultadosCliente inside IClientesDameLista.Resultados, one
        /// item rather than the whole result, so converting a result set means one call per item.
        /// </summary>
        [Obsolete]
        public static ClientesDameListaOkCliente AModeloDeRespuesta(this DameListaCliente p_valor)
        {
            return ClientesDameListaOkCliente.AModeloDeRespuesta(p_valor);
        }
        public static ClientesDameListaOkCliente ModeloDeRespuesta(this DameListaCliente p_valor)
        {
            return ClientesDameListaOkCliente.AModeloDeRespuesta(p_valor);
        }
        #endregion

        #region Consumos
        /// <summary>
        /// Receivers from here on are written with their full interface-qualified nested names,
        /// since names such as Articulo and Cliente repeat across the use-case interfaces.
        /// </summary>
        [Obsolete]
        public static ConsumosDameFichaOkArticulo AModeloDeRespuesta(this IConsumosDameFicha.Articulo p_valor)
        {
            return ConsumosDameFichaOkArticulo.AModeloDeRespuesta(p_valor);
        }
        public static ConsumosDameFichaOkArticulo ModeloDeRespuesta(this IConsumosDameFicha.Articulo p_valor)
        {
            return ConsumosDameFichaOkArticulo.AModeloDeRespuesta(p_valor);
        }


        /// <summary>
        /// Like the customer list case, this converts one ResultadosArticulo item from
        /// IConsumosDameLista.Resultados, not the collection.
        /// </summary>
        [Obsolete]
        public static ConsumosDameListaOkArticulo AModeloDeRespuesta(this IConsumosDameLista.Resultados.ResultadosArticulo p_valor)
        {
            return ConsumosDameListaOkArticulo.AModeloDeRespuesta(p_valor);
        }
        public static ConsumosDameListaOkArticulo ModeloDeRespuesta(this IConsumosDameLista.Resultados.ResultadosArticulo p_valor)
        {
            return ConsumosDameListaOkArticulo.AModeloDeRespuesta(p_valor);
        }



        /// <summary>
        /// IConsumosPrediceFacturacion.Cliente is a different type from the aliased customer
        /// Cliente types, so this overload never competes with them.
        /// </summary>
        [Obsolete]
        public static ConsumosPrediceFacturacionOkCliente AModeloDeRespuesta(this IConsumosPrediceFacturacion.Cliente p_valor)
        {
            return ConsumosPrediceFacturacionOkCliente.AModeloDeRespuesta(p_valor);
        }
        public static ConsumosPrediceFacturacionOkCliente ModeloDeRespuesta(this IConsumosPrediceFacturacion.Cliente p_valor)
        {
            return ConsumosPrediceFacturacionOkCliente.AModeloDeRespuesta(p_valor);
        }



        /// <summary>
        /// The prediction pairs follow the same delegation; only the receiver and response types
        /// change.
        /// </summary>
        [Obsolete]
        public static ConsumosPrediceVentasOkArticulo AModeloDeRespuesta(this IConsumosPrediceVentas.Articulo p_valor)
        {
            return ConsumosPrediceVentasOkArticulo.AModeloDeRespuesta(p_valor);
        }
        public static ConsumosPrediceVentasOkArticulo ModeloDeRespuesta(this IConsumosPrediceVentas.Articulo p_valor)
        {
            return ConsumosPrediceVentasOkArticulo.AModeloDeRespuesta(p_valor);
        }
        #endregion

        #region Contactos
        /// <summary>
        /// In the Contactos region the update, read and list conversions yield ...OkContacto types.
        /// </summary>
        [Obsolete]
        public static ContactosClienteActualizaOkContacto AModeloDeRespuesta(this IContactosClienteActualiza.Contacto p_valor)
        {
            return ContactosClienteActualizaOkContacto.AModeloDeRespuesta(p_valor);
        }
        public static ContactosClienteActualizaOkContacto ModeloDeRespuesta(this IContactosClienteActualiza.Contacto p_valor)
        {
            return ContactosClienteActualizaOkContacto.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// The create conversion yields ContactosClienteCreaCreadoContacto, not an ...Ok type; the
        /// overload is still chosen by the receiver, IContactosClienteCrea.Contacto.
        /// </summary>
        [Obsolete]
        public static ContactosClienteCreaCreadoContacto AModeloDeRespuesta(this IContactosClienteCrea.Contacto p_valor)
        {
            return ContactosClienteCreaCreadoContacto.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Keep this body calling the same factory as the obsolete overload above it.
        /// </summary>
        public static ContactosClienteCreaCreadoContacto ModeloDeRespuesta(this IContactosClienteCrea.Contacto p_valor)
        {
            return ContactosClienteCreaCreadoContacto.AModeloDeRespuesta(p_valor);
        }

        [Obsolete]
        public static ContactosClienteDameFichaOkContacto AModeloDeRespuesta(this IContactosClienteDameFicha.Contacto p_valor)
        {
            return ContactosClienteDameFichaOkContacto.AModeloDeRespuesta(p_valor);
        }
        public static ContactosClienteDameFichaOkContacto ModeloDeRespuesta(this IContactosClienteDameFicha.Contacto p_valor)
        {
            return ContactosClienteDameFichaOkContacto.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// The receiver is IContactosClienteDameLista.Contacto itself, not a nested Resultados item
        /// as in the customer and consumption lists.
        /// </summary>
        [Obsolete]
        public static ContactosClienteDameListaOkContacto AModeloDeRespuesta(this IContactosClienteDameLista.Contacto p_valor)
        {
            return ContactosClienteDameListaOkContacto.AModeloDeRespuesta(p_valor);
        }
        public static ContactosClienteDameListaOkContacto ModeloDeRespuesta(this IContactosClienteDameLista.Contacto p_valor)
        {
            return ContactosClienteDameListaOkContacto.AModeloDeRespuesta(p_valor);
        }
        #endregion

        #region Direcciones
        /// <summary>
        /// The Direcciones region mirrors Contactos: update, read and list give ...OkDireccion
        /// types and create gives a ...CreadoDireccion.
        /// </summary>
        [Obsolete]
        public static DireccionesClienteActualizaOkDireccion AModeloDeRespuesta(this IDireccionesClienteActualiza.Direccion p_valor)
        {
            return DireccionesClienteActualizaOkDireccion.AModeloDeRespuesta(p_valor);
        }
        public static DireccionesClienteActualizaOkDireccion ModeloDeRespuesta(this IDireccionesClienteActualiza.Direccion p_valor)
        {
            return DireccionesClienteActualizaOkDireccion.AModeloDeRespuesta(p_valor);
        }



        /// <summary>
        /// Create conversion for addresses, returning DireccionesClienteCreaCreadoDireccion.
        /// </summary>
        [Obsolete]
        public static DireccionesClienteCreaCreadoDireccion AModeloDeRespuesta(this IDireccionesClienteCrea.Direccion p_valor)
        {
            return DireccionesClienteCreaCreadoDireccion.AModeloDeRespuesta(p_valor);
        }
        public static DireccionesClienteCreaCreadoDireccion ModeloDeRespuesta(this IDireccionesClienteCrea.Direccion p_valor)
        {
            return DireccionesClienteCreaCreadoDireccion.AModeloDeRespuesta(p_valor);
        }



        [Obsolete]
        public static DireccionesClienteDameFichaOkDireccion AModeloDeRespuesta(this IDireccionesClienteDameFicha.Direccion p_valor)
        {
            return DireccionesClienteDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
        }
        public static DireccionesClienteDameFichaOkDireccion ModeloDeRespuesta(this IDireccionesClienteDameFicha.Direccion p_valor)
        {
            return DireccionesClienteDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
        }


        /// <summary>
        /// The list conversion takes a single IDireccionesClienteDameLista.Direccion per call.
        /// </summary>
        [Obsolete]
        public static DireccionesClienteDameListaOkDireccion AModeloDeRespuesta(this IDireccionesClienteDameLista.Direccion p_valor)
        {
            return DireccionesClienteDameListaOkDireccion.AModeloDeRespuesta(p_valor);
        }
        public static DireccionesClienteDameListaOkDireccion ModeloDeRespuesta(this IDireccionesClienteDameLista.Direccion p_valor)
        {
            return DireccionesClienteDameListaOkDireccion.AModeloDeRespuesta(p_valor);
        }
        #endregion

        #region Observaciones
        /// <summary>
        /// Observaciones has only update and list pairs; both return ...OkObservacion types.
        /// </summary>
        [Obsolete]
        public static ObservacionesClienteActualizaOkObservacion AModeloDeRespuesta(this IObservacionesClienteActualiza.Observacion p_valor)
        {
            return ObservacionesClienteActualizaOkObservacion.AModeloDeRespuesta(p_valor);
        }
        public static ObservacionesClienteActualizaOkObservacion ModeloDeRespuesta(this IObservacionesClienteActualiza.Observacion p_valor)
        {
            return ObservacionesClienteActualizaOkObservacion.AModeloDeRespuesta(p_valor);
        }

        [Obsolete]
        public static ObservacionesClienteDameListaOkObservacion AModeloDeRespuesta(this IObservacionesClienteDameLista.Observacion p_valor)
        {
            return ObservacionesClienteDameListaOkObservacion.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Same forwarding as the obsolete overload above; any change to how observations are
        /// mapped belongs in ObservacionesClienteDameListaOkObservacion.AModeloDeRespuesta, not
        /// here.
        /// </summary>
        public static ObservacionesClienteDameListaOkObservacion ModeloDeRespuesta(this IObservacionesClienteDameLista.Observacion p_valor)
        {
            return ObservacionesClienteDameListaOkObservacion.AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}
