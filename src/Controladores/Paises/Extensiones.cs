namespace Dalrazo.Api.Modulo.B2B.Controladores.Paises
{
    /// <summary>
    /// Extensiones de los tipos del namespace 'Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises'.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Extensión AModeloDeRespuesta para el tipo 'IPaisesDameListaDePoblacionesDeProvincia.Poblacion'. Usa: 'PaisesDameListaDePoblacionesDeProvinciaOkPoblacion.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaDePoblacionesDeProvinciaOkPoblacion? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDePoblacionesDeProvincia.Poblacion? p_valor)
        {
            // Both extensions on Poblacion share a single conversion, so a change to the mapping
            // only has to be made in the model class.
            return PaisesDameListaDePoblacionesDeProvinciaOkPoblacion.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Extensión ModeloDeRespuesta para el tipo 'IPaisesDameListaDePoblacionesDeProvincia.Poblacion'. Usa: 'PaisesDameListaDePoblacionesDeProvinciaOkPoblacion.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaDePoblacionesDeProvinciaOkPoblacion? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDePoblacionesDeProvincia.Poblacion? p_valor)
        {
            // This is the name the controller calls, and it keeps the null-in, null-out rule of
            // AModeloDeRespuesta.
            return PaisesDameListaDePoblacionesDeProvinciaOkPoblacion.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Extensión AModeloDeRespuesta para el tipo 'IPaisesDameListaDeProvincias.Provincia'. Usa: 'PaisesDameListaDeProvinciasOkProvincia.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaDeProvinciasOkProvincia? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia? p_valor)
        {
            // Overloads are chosen by the static type of the receiver, so each use case type binds
            // to its own response model.
            return PaisesDameListaDeProvinciasOkProvincia.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Extensión ModeloDeRespuesta para el tipo 'IPaisesDameListaDeProvincias.Provincia'. Usa: 'PaisesDameListaDeProvinciasOkProvincia.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaDeProvinciasOkProvincia? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia? p_valor)
        {
            // PaisesController uses this for the provinces list, and a null Provincia comes back
            // as null.
            return PaisesDameListaDeProvinciasOkProvincia.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Extensión AModeloDeRespuesta para el tipo 'IPaisesDameLista.Pais'. Usa: 'PaisesDameListaOkPais.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaOkPais? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameLista.Pais? p_valor)
        {
            // This forwards to the model class so the mapping between country fields lives in one
            // place.
            return PaisesDameListaOkPais.AModeloDeRespuesta(p_valor);
        }
        /// <summary>
        /// Extensión ModeloDeRespuesta para el tipo 'IPaisesDameLista.Pais'. Usa: 'PaisesDameListaOkPais.AModeloDeRespuesta'.
        /// </summary>
        public static PaisesDameListaOkPais? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameLista.Pais? p_valor)
        {
            // PaisesController uses this for the countries list, and a null Pais gives null.
            return PaisesDameListaOkPais.AModeloDeRespuesta(p_valor);
        }
    }
}
