/*
 * Checks that EventosJuego delivers an event only to handlers loaded for its type, and that after
 * one GANA neither handler runs again.
 */
using Xunit;

//el juego y el motor guardan estado estatico
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EventosJuegoTests {

	[Fact]
	public void GanaLlegaSoloASusManejadoresUnaVezYDespuesSeQuitan() {
		int ganas = 0, pierdes = 0;
		EventosJuego.Iniciar();
		EventosJuego.instancia.CargarEvento((s, e) => ganas++, EventosJuego.TIPOEVENTO.GANA);
		EventosJuego.instancia.CargarEvento((s, e) => pierdes++, EventosJuego.TIPOEVENTO.PERDER);
		EventosJuego.instancia.GenerarEvento(this, new EventosJuego.ArgsEventoJuego(), EventosJuego.TIPOEVENTO.GANA);
		Assert.Equal((1, 0), (ganas, pierdes));
		EventosJuego.instancia.GenerarEvento(this, new EventosJuego.ArgsEventoJuego(), EventosJuego.TIPOEVENTO.GANA);
		// The second GANA and the later PERDER change neither count, so the PERDER handler is gone
		// too.
		EventosJuego.instancia.GenerarEvento(this, new EventosJuego.ArgsEventoJuego(), EventosJuego.TIPOEVENTO.PERDER);
		Assert.Equal((1, 0), (ganas, pierdes));
	}
}
