/*
 * Holds one client address as returned by the DameFicha use case, in an init-only response object
 * with fourteen string properties, including Tipo and the province and country names.
 * AModeloDeRespuesta builds it from a use-case Dto.Direccion by copying each value to the property
 * of the same name, and DeModeloDeCasoDeUso simply forwards to it. No property is marked Required,
 * so any value may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
using Dto = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteDameFicha;
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// Fixes the contract name independently of the class name. The shape matches
    /// DireccionesClienteDameListaOkDireccion, except that this type marks nothing as Required.
    /// </summary>
    [DataContract(Name = "DireccionesClienteDameFichaOkDireccion")]
    public class DireccionesClienteDameFichaOkDireccion
    {
        // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public string Tipo { get; init; }

        public string Rsocdir_cod { get; init; }

        public string Rsocdir_nom { get; init; }

        public string Dir { get; init; }

        public string Cod_postal { get; init; }

        public string Poblac_cod { get; init; }

        public string Poblac_nom { get; init; }

        /// <summary>
        /// Province and country each appear as a code and name pair, and both halves are copied
        /// from the source as they are, with no lookup here.
        /// </summary>
        public string Provi_cod { get; init; }

        public string Provi_nom { get; init; }

        public string Paises_cod { get; init; }

        public string Paises_nom { get; init; }

        public string Telefono { get; init; }

        /// <summary>
        /// EmailAddress only acts under DataAnnotations validation, and a null Email passes it.
        /// </summary>
        [EmailAddress]
        public string Email { get; init; }

        public string Telefax { get; init; }

        // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public DireccionesClienteDameFichaOkDireccion(
            string p_tipo,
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
            // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Constructor

            Tipo = p_tipo;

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

            // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Constructor
        }

        /// <summary>
        /// Tipo is copied as is and is not mapped back to the DireccionesClienteDameFichaTipo enum
        /// used for the request, so its text is whatever the use case produced.
        /// </summary>
        public static DireccionesClienteDameFichaOkDireccion AModeloDeRespuesta(Dto.Direccion p_valor)
        {
            // A null source returns null, not an empty address.
            if (p_valor is null) return default;

            // Email goes through ToString(); a null Email is copied as null like the other fields.
            return new DireccionesClienteDameFichaOkDireccion(
                p_tipo: p_valor.Tipo,
                p_rsocdir_cod: p_valor.Rsocdir_cod,
                p_rsocdir_nom: p_valor.Rsocdir_nom,
                p_dir: p_valor.Dir,
                p_cod_postal: p_valor.Cod_postal,
                p_poblac_cod: p_valor.Poblac_cod,
                p_poblac_nom: p_valor.Poblac_nom,
                p_provi_cod: p_valor.Provi_cod,
                p_provi_nom: p_valor.Provi_nom,
                p_paises_cod: p_valor.Paises_cod,
                p_paises_nom: p_valor.Paises_nom,
                p_telefono: p_valor.Telefono,
                p_email: p_valor.Email?.ToString(),
                p_telefax: p_valor.Telefax);
        }

        /// <summary>
        /// Alias of AModeloDeRespuesta with identical behaviour.
        /// </summary>
        public static DireccionesClienteDameFichaOkDireccion DeModeloDeCasoDeUso(Dto.Direccion p_valor) => AModeloDeRespuesta(p_valor);

    }

}
