namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the purchase delivery notes list.</summary>
public interface IFiltrosAlbaranCompraDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string CampoLista, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosAlbaranTipo TipoAplicable, int? NDigitos = null, int? NDecim = null, string? CampoHijo = null, Filtro.FiltrosAlbaranFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public string Campo => CampoLista;
            public FiltrosAlbaranTipo Tipo => TipoAplicable;
            public int? N_digitos => NDigitos;
            public int? N_decim => NDecim;
            public string? Campo_pad => CampoHijo;

            public record OtrosCamposLista(string Campo, string Descripcion, OtrosCamposLista.FiltrosAlbaranTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosAlbaranTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, Comienza = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosAlbaranTipo { Texto, Numero, Importe, Porcentaje, Fecha, Comienza = Texto, Coincide = Numero, Rango = Fecha }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosAlbaranFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, Select = Lista, Dropdownlist = Lista_paginada, Buscador = Lista_paginada, Switch = Lista_seleccion_unica, Ninguno = Libre }
        }
    }
}
