/*
 * Stand-in for the REF601 relay, a device that can't be had here: a Modbus RTU slave on
 * Debian's libmodbus serving the register map of shared/REF601-registers.md.
 *
 *   ref601 DEVICE STATION IMAGE
 *
 * DEVICE is a serial device (one end of a socat pty pair), STATION its Modbus station number and
 * IMAGE a text file of "address value" pairs, one a line, decimal or 0x hex, # starting a comment.
 * Holding registers read as the image says, 0 where it is silent. A request whose address is
 * past 0x0730 gets exception 2; one from 0x0730 on reaches the last event record's 9 registers
 * (up to 0x0738). Writes are applied and printed; requests for other stations are ignored, as a
 * relay on a shared line does.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <modbus.h>

#define LAST_ADDRESS 0x0730
#define REGISTERS (LAST_ADDRESS + 9)

static long number(const char *s, char **end)
{
	if (s[0] == '0' && (s[1] == 'x' || s[1] == 'X'))
		return strtol(s, end, 16);
	return strtol(s, end, 10);
}

static int load_image(const char *file, uint16_t *regs)
{
	char line[256];
	FILE *f = fopen(file, "r");
	if (!f)
		return -1;
	while (fgets(line, sizeof line, f)) {
		char *p = strchr(line, '#'), *end;
		long addr, val;
		if (p)
			*p = '\0';
		p = line + strspn(line, " \t\r\n");
		if (!*p)
			continue;
		addr = number(p, &end);
		p = end + strspn(end, " \t");
		val = number(p, &end);
		if (end == p || addr < 0 || addr >= REGISTERS) {
			fprintf(stderr, "ref601: bad line in %s: %s", file, line);
			fclose(f);
			return -1;
		}
		regs[addr] = (uint16_t)val;
	}
	fclose(f);
	return 0;
}

int main(int argc, char **argv)
{
	uint8_t query[MODBUS_RTU_MAX_ADU_LENGTH];
	modbus_mapping_t *map;
	modbus_t *ctx;

	if (argc != 4) {
		fprintf(stderr, "usage: ref601 DEVICE STATION IMAGE\n");
		return 2;
	}
	map = modbus_mapping_new(0, 0, REGISTERS, 0);
	if (!map || load_image(argv[3], map->tab_registers) != 0) {
		fprintf(stderr, "ref601: can't load %s\n", argv[3]);
		return 1;
	}
	ctx = modbus_new_rtu(argv[1], 19200, 'E', 8, 1);
	if (!ctx || modbus_set_slave(ctx, atoi(argv[2])) != 0 || modbus_connect(ctx) != 0) {
		fprintf(stderr, "ref601: can't open %s: %s\n", argv[1], modbus_strerror(errno));
		return 1;
	}
	printf("ref601: station %s on %s\n", argv[2], argv[1]);
	fflush(stdout);
	for (;;) {
		int rc = modbus_receive(ctx, query);
		if (rc == 0)
			continue; /* another station's request */
		if (rc < 0) {
			/* A broken frame is dropped; a closed line ends the stand-in. */
			if (errno == EMBBADCRC || errno == EMBBADDATA || errno == EMBMDATA || errno == EMBBADSLAVE)
				continue;
			break;
		}
		int h = modbus_get_header_length(ctx);
		int fn = query[h];
		int addr = query[h + 1] << 8 | query[h + 2];
		int count = fn == 16 ? (query[h + 3] << 8 | query[h + 4]) : 1;
		if (addr > LAST_ADDRESS) {
			if (modbus_reply_exception(ctx, query, MODBUS_EXCEPTION_ILLEGAL_DATA_ADDRESS) < 0)
				break;
			continue;
		}
		if (modbus_reply(ctx, query, rc, map) < 0)
			break;
		if ((fn == 6 || fn == 16) && addr + count <= REGISTERS) {
			printf("write 0x%04X:", addr);
			for (int i = 0; i < count; i++)
				printf(" %u", map->tab_registers[addr + i]);
			printf("\n");
			fflush(stdout);
		}
	}
	fprintf(stderr, "ref601: %s\n", modbus_strerror(errno));
	modbus_close(ctx);
	modbus_free(ctx);
	modbus_mapping_free(map);
	return 1;
}
