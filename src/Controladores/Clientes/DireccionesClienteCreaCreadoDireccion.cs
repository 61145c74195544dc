/*
 * Holds the address returned after a client address is created, as an init-only response object
 * with eleven string properties. AModeloDeRespuesta copies a use-case Dto.Direccion into it field
 * by field, and DeModeloDeCasoDeUso is a second name for the same conversion. The constructor
 * never checks the validation attributes on the properties.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
using Dto = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea;
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// The contract name is fixed here, so renaming the class does not change the name that
    /// DataContract-aware serializers use for the type.
    /// </summary>
    [DataContract(Name = "DireccionesClienteCreaCreadoDireccion")]
    public class DireccionesClienteCreaCreadoDireccion
    {
        // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        [Required]
        public string Rsocdir_cod { get; init; }

        public string Rsocdir_nom { get; init; }

        /// <summary>
        /// Required and EmailAddress only take effect where DataAnnotations validation runs, such
        /// as model validation. There a null or empty Dir fails Required, while a null Email passes
        /// EmailAddress.
        /// </summary>
        [Required]
        public string Dir { get; init; }

        public string Cod_postal { get; init; }

        public string Poblac_cod { get; init; }

        public string Poblac_nom { get; init; }

        public string Provi_cod { get; init; }

        public string Paises_cod { get; init; }

        public string Telefono { get; init; }

        [EmailAddress]
        public string Email { get; init; }

        public string Telefax { get; init; }

        // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public DireccionesClienteCreaCreadoDireccion(
            string p_rsocdir_cod,
            string p_rsocdir_nom,
            string p_dir,
            string p_cod_postal,
            string p_poblac_cod,
            string p_poblac_nom,
            string p_provi_cod,
            string p_paises_cod,
            string p_telefono,
            string p_email,
            string p_telefax)
        {
            // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Constructor

            Rsocdir_cod = p_rsocdir_cod;

            Rsocdir_nom = p_rsocdir_nom;

            Dir = p_dir;

            Cod_postal = p_cod_postal;

            Poblac_cod = p_poblac_cod;

            Poblac_nom = p_poblac_nom;

            Provi_cod = p_provi_cod;

            Paises_cod = p_paises_cod;

            Telefono = p_telefono;

            Email = p_email;

            Telefax = p_telefax;

            // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Constructor
        }

        /// <summary>
        /// Unlike the DameFicha and DameLista address models, the result has no Tipo, Provi_nom or
        /// Paises_nom, so it is built from eleven source values only.
        /// </summary>
        public static DireccionesClienteCreaCreadoDireccion AModeloDeRespuesta(Dto.Direccion p_valor)
        {
            // A null source yields null, which is the default of a class, rather than an empty
            // object, so callers must handle a null result.
            if (p_valor is null) return default;

            // Email goes through ToString(); a null Email is copied as null like the other fields.
            return new DireccionesClienteCreaCreadoDireccion(
                p_rsocdir_cod: p_valor.Rsocdir_cod,
                p_rsocdir_nom: p_valor.Rsocdir_nom,
                p_dir: p_valor.Dir,
                p_cod_postal: p_valor.Cod_postal,
                p_poblac_cod: p_valor.Poblac_cod,
                p_poblac_nom: p_valor.Poblac_nom,
                p_provi_cod: p_valor.Provi_cod,
                p_paises_cod: p_valor.Paises_cod,
                p_telefono: p_valor.Telefono,
                p_email: p_valor.Email?.ToString(),
                p_telefax: p_valor.Telefax);
        }

        /// <summary>
        /// Forwards unchanged to AModeloDeRespuesta, so both names share the same null handling and
        /// field mapping.
        /// </summary>
        public static DireccionesClienteCreaCreadoDireccion DeModeloDeCasoDeUso(Dto.Direccion p_valor) => AModeloDeRespuesta(p_valor);

    }

}
