/*
 * Converts the API parameters for updating a sales order address into the use case's own types,
 * runs the use case, and maps the returned address into a response model. Ejecuta first converts
 * the address type through the type extension class, which accepts only Fac or Env and otherwise
 * throws ParametrosIncorrectosException. It then copies the JSON Patch operation array and
 * forwards everything to the use case. The returned address can be turned into
 * DireccionesPedidoVentaActualizaOkDireccion with AModeloDeRespuesta, which returns null for a
 * null input.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    /// <summary>
    /// Maps the API's address-type enum one value at a time onto the use case's enum, so a value
    /// added to either enum needs its own case here.
    /// </summary>
    public class DireccionesPedidoVentaActualizaTipoExtensiones
    {
        /// <summary>
        /// Convierte el tipo de dirección recibido en el del caso de uso.
        /// </summary>
        public static IDireccionesPedidoVentaActualiza.Tipo AModeloDeCasoDeUso(DireccionesPedidoVentaActualizaTipo p_valor)
        {
            // The default branch also catches undefined numeric values cast to the enum, such as
            // (DireccionesPedidoVentaActualizaTipo)99, and turns them into
            // ParametrosIncorrectosException.
            switch (p_valor)
            {
                case DireccionesPedidoVentaActualizaTipo.Fac:
                    return IDireccionesPedidoVentaActualiza.Tipo.Fac;
                case DireccionesPedidoVentaActualizaTipo.Env:
                    return IDireccionesPedidoVentaActualiza.Tipo.Env;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Convierte el tipo de dirección opcional recibido en el del caso de uso.
        /// </summary>
        public static IDireccionesPedidoVentaActualiza.Tipo? AModeloDeCasoDeUso(DireccionesPedidoVentaActualizaTipo? p_valor)
        {
            // An absent optional type maps to null rather than failing.
            if (!p_valor.HasValue)
                return null;

            // Delegates to the non-nullable overload, so a present but invalid value still throws.
            return AModeloDeCasoDeUso(p_valor.Value);
        }
    }

    public static class DireccionesPedidoVentaActualizaExtensiones
    {
        /// <summary>
        /// Ejecuta el caso de uso con los parámetros del API.
        /// </summary>
        public static IDireccionesPedidoVentaActualiza.Direccion Ejecuta(
            this IDireccionesPedidoVentaActualiza p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            DireccionesPedidoVentaActualizaTipo p_tipo,
            JsonPatchOperacion[] p_peticion)
        {
            // The type is converted before the use case is called, so an invalid type fails before
            // any update runs. A null patch array stays null. Otherwise Select with ToArray builds
            // a new array holding the same operation objects, so the use case never gets the
            // caller's array instance.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                DireccionesPedidoVentaActualizaTipoExtensiones.AModeloDeCasoDeUso(p_tipo),
                p_peticion?.Select(p_peticion_sub => p_peticion_sub).ToArray()
            );
        }
    }

    /// <summary>
    /// The DataContract name sets the name this model is serialized under.
    /// </summary>
    [DataContract(Name = "DireccionesPedidoVentaActualizaOkDireccion")]
    public class DireccionesPedidoVentaActualizaOkDireccion
    {
        /// <summary>
        /// Only Rsocdir_cod is marked Required for validation; every other property may be null.
        /// </summary>
        [Required]
        public string Rsocdir_cod { get; init; }
        public string Rsocdir_nom { get; init; }
        public string Dir { get; init; }
        public string Cod_postal { get; init; }
        public string Poblac_cod { get; init; }
        public string Poblac_nom { get; init; }
        public string Provi_cod { get; init; }
        public string Provi_nom { get; init; }
        public string Paises_cod { get; init; }
        public string Paises_nom { get; init; }
        public string Telefono { get; init; }
        public string Email { get; init; }
        public string Telefax { get; init; }

        /// <summary>
        /// The properties are init-only, so after construction they can be set only by an object
        /// initializer.
        /// </summary>
        public DireccionesPedidoVentaActualizaOkDireccion(
            string p_rsocdir_cod,
            string p_rsocdir_nom,
            string p_dir,
            string p_cod_postal,
            string p_poblac_cod,
            string p_poblac_nom,
            string p_provi_cod,
            string p_provi_nom,
            string p_paises_cod,
            string p_paises_nom,
            string p_telefono,
            string p_email,
            string p_telefax)
        {
            Rsocdir_cod = p_rsocdir_cod;
            Rsocdir_nom = p_rsocdir_nom;
            Dir = p_dir;
            Cod_postal = p_cod_postal;
            Poblac_cod = p_poblac_cod;
            Poblac_nom = p_poblac_nom;
            Provi_cod = p_provi_cod;
            Provi_nom = p_provi_nom;
            Paises_cod = p_paises_cod;
            Paises_nom = p_paises_nom;
            Telefono = p_telefono;
            Email = p_email;
            Telefax = p_telefax;
        }

        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaActualizaOkDireccion AModeloDeRespuesta(IDireccionesPedidoVentaActualiza.Direccion p_valor)
        {
            // A null address from the use case produces a null response instead of a
            // NullReferenceException.
            if (p_valor is null)
                return null;

            // The arguments are matched to constructor parameters by position. Because all of them
            // are strings, swapping two still compiles and silently exchanges the fields.
            return new DireccionesPedidoVentaActualizaOkDireccion(
                p_valor.Rsocdir_cod,
                p_valor.Rsocdir_nom,
                p_valor.Dir,
                p_valor.Cod_postal,
                p_valor.Poblac_cod,
                p_valor.Poblac_nom,
                p_valor.Provi_cod,
                p_valor.Provi_nom,
                p_valor.Paises_cod,
                p_valor.Paises_nom,
                p_valor.Telefono,
                p_valor.Email,
                p_valor.Telefax
            );
        }

        /// <summary>
        /// Convierte el valor-direccion del caso de uso en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaActualizaOkDireccion DeModeloDeCasoDeUso(IDireccionesPedidoVentaActualiza.Direccion p_valor)
            => AModeloDeRespuesta(p_valor);
    }
}
