namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the sales offers list.</summary>
public interface IFiltrosOfertaDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosOfertaTipo Tipo, int? N_digitos = null, int? N_decim = null, string? Campo_pad = null, Filtro.FiltrosOfertaFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosOfertaTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosOfertaTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, Display = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosOfertaTipo { Texto, Numero, Importe, Porcentaje, Fecha, SoloTextoBusquedaRapida = Texto, Texto_conLista_busquedaRapida = Numero }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosOfertaFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, DropDownBaseSimple = Lista, DropDownBaseMensajeInformativo = Lista_paginada, BullDropDownSimple = Lista, BullDropDownMensajeInformativo = Lista_paginada, BotonesEnColumna = Lista_seleccion_unica, Normal = Desde_hasta }
        }
    }
}
