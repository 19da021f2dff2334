/*
 * Stand-in for Modbus.dll, the maker's native Modbus master library, which can't be had here.
 * Built as libModbus.so, which Mono's DllImport of "Modbus.dll" finds. It holds only the calls
 * that ModbusInterface makes, each as shared/REF601-registers.md says; the Modbus RTU work
 * (framing, CRC, station, timeout, exception replies) is Debian's libmodbus.
 *
 * COM<n> is the device path in the environment variable MODBUS_COM<n>, else /dev/ttyS<n-1>.
 *
 * ModbusMessage returns 0 on success, the exception code the relay answered (1..11), or:
 *   0x100  no answer in time
 *   0x101  bad frame (CRC, length, station or function of the reply)
 *   0x102  channel not open, or no such equipment or channel
 *   0x103  any other failure (mode or function not handled, system error)
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <modbus.h>

#define MAX_CHANNELS 16
#define MAX_EQUIPS 16
#define ERR_TIMEOUT 0x100
#define ERR_FRAME 0x101
#define ERR_NOT_OPEN 0x102
#define ERR_OTHER 0x103

struct channel {
	int defined;
	int com;
	int baud, data_bit, stop_bit, rts, cts;
	char parity;
	modbus_t *ctx;
};

struct equip {
	int defined;
	int channel;
	int station;
	int timeout_ms;
	int single_write;
	int min_msg_ms;
	int retries;
	struct timespec last;
};

static struct channel channels[MAX_CHANNELS];
static struct equip equips[MAX_EQUIPS];

static struct channel *get_channel(int ch)
{
	return (ch >= 0 && ch < MAX_CHANNELS && channels[ch].defined) ? &channels[ch] : NULL;
}

static struct equip *get_equip(int eq)
{
	return (eq >= 0 && eq < MAX_EQUIPS && equips[eq].defined) ? &equips[eq] : NULL;
}

unsigned short ModbusCreateSerialChannel(int Channel, int ComNumber)
{
	if (Channel < 0 || Channel >= MAX_CHANNELS)
		return 1;
	if (channels[Channel].ctx) {
		modbus_close(channels[Channel].ctx);
		modbus_free(channels[Channel].ctx);
	}
	channels[Channel] = (struct channel){ 1, ComNumber, 19200, 8, 1, 0, 0, 'E', NULL };
	return 0;
}

unsigned short ModbusSetSerialCom(int Channel, int ComNumber)
{
	struct channel *c = get_channel(Channel);
	if (!c)
		return 1;
	c->com = ComNumber;
	return 0;
}

unsigned short ModbusSetSerialParameters(int Channel, int Baud, int DataBit, int Parity, int StopBit, int rts, int cts)
{
	struct channel *c = get_channel(Channel);
	if (!c || (Parity != 'N' && Parity != 'E' && Parity != 'O'))
		return 1;
	c->baud = Baud;
	c->data_bit = DataBit;
	c->parity = (char)Parity;
	c->stop_bit = StopBit;
	c->rts = rts;
	c->cts = cts;
	return 0;
}

unsigned short ModbusOpenCommunicationChannel(int Channel, unsigned short *errcom)
{
	char name[32], path[4096];
	struct channel *c = get_channel(Channel);

	*errcom = 1;
	if (!c)
		return *errcom;
	if (c->ctx) {
		modbus_close(c->ctx);
		modbus_free(c->ctx);
		c->ctx = NULL;
	}
	snprintf(name, sizeof name, "MODBUS_COM%d", c->com);
	if (getenv(name))
		snprintf(path, sizeof path, "%s", getenv(name));
	else
		snprintf(path, sizeof path, "/dev/ttyS%d", c->com - 1);
	c->ctx = modbus_new_rtu(path, c->baud, c->parity, c->data_bit, c->stop_bit);
	if (c->ctx && modbus_connect(c->ctx) == 0) {
		*errcom = 0;
	} else if (c->ctx) {
		modbus_free(c->ctx);
		c->ctx = NULL;
	}
	return *errcom;
}

unsigned short ModbusCloseCommunicationChannel(int Channel)
{
	struct channel *c = get_channel(Channel);
	if (!c)
		return 1;
	if (c->ctx) {
		modbus_close(c->ctx);
		modbus_free(c->ctx);
		c->ctx = NULL;
	}
	return 0;
}

void ModbusFreeConfig(void)
{
	for (int i = 0; i < MAX_CHANNELS; i++)
		ModbusCloseCommunicationChannel(i);
	memset(channels, 0, sizeof channels);
	memset(equips, 0, sizeof equips);
}

unsigned short ModbusCreateEquip(unsigned short Equip, unsigned short Channel)
{
	if (Equip >= MAX_EQUIPS || !get_channel(Channel))
		return 1;
	equips[Equip] = (struct equip){ 1, Channel, 1, 1000, 0, 0, 0, { 0, 0 } };
	return 0;
}

unsigned short ModbusSetEquipProtocolType(unsigned short Equip, unsigned short protcoltype)
{
	/* Only RTU (0) is served. */
	return (get_equip(Equip) && protcoltype == 0) ? 0 : 1;
}

unsigned short ModbusSetEquipStationNumber(unsigned short Equip, unsigned short stationnumber)
{
	struct equip *e = get_equip(Equip);
	if (!e)
		return 0;
	e->station = stationnumber;
	return (unsigned short)e->station;
}

unsigned short ModbusSetEquipTimeout(unsigned short Equip, unsigned short timeout)
{
	struct equip *e = get_equip(Equip);
	if (!e)
		return 1;
	e->timeout_ms = timeout;
	return 0;
}

unsigned short ModbusSetEquipSingleWriteFn(unsigned short Equip, unsigned short sw)
{
	struct equip *e = get_equip(Equip);
	if (!e)
		return 1;
	e->single_write = sw;
	return 0;
}

unsigned short ModbusSetEquipMinMsgTime(unsigned short Equip, unsigned short mmt)
{
	struct equip *e = get_equip(Equip);
	if (!e)
		return 1;
	e->min_msg_ms = mmt;
	return 0;
}

unsigned short ModbusSetEquipRetries(unsigned short Equip, unsigned short val)
{
	struct equip *e = get_equip(Equip);
	if (!e)
		return 1;
	e->retries = val;
	return 0;
}

/* Waits until at least min_msg_ms have passed since the equipment's last message. */
static void wait_min_msg_time(struct equip *e)
{
	struct timespec now, until = e->last;
	until.tv_sec += e->min_msg_ms / 1000;
	until.tv_nsec += (long)(e->min_msg_ms % 1000) * 1000000L;
	if (until.tv_nsec >= 1000000000L) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000L;
	}
	clock_gettime(CLOCK_MONOTONIC, &now);
	if (now.tv_sec < until.tv_sec || (now.tv_sec == until.tv_sec && now.tv_nsec < until.tv_nsec))
		clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &until, NULL);
}

static unsigned short error_code(int err)
{
	if (err >= EMBXILFUN && err <= EMBXGTAR)
		return (unsigned short)(err - MODBUS_ENOBASE);
	if (err == ETIMEDOUT)
		return ERR_TIMEOUT;
	if (err >= EMBBADCRC && err <= EMBBADSLAVE)
		return ERR_FRAME;
	return ERR_OTHER;
}

/* Mode 0 reads, 1 writes; Data holds the words little-endian from byte Offset on. */
unsigned short ModbusMessage(unsigned short Equip, unsigned short Mode, unsigned short DriverFn, unsigned short Address,
			     unsigned short Offset, unsigned short Objnr, unsigned char *Data)
{
	uint16_t regs[MODBUS_MAX_READ_REGISTERS];
	struct equip *e = get_equip(Equip);
	struct channel *c = e ? get_channel(e->channel) : NULL;
	unsigned char *p = Data + Offset;
	int rc = -1, err = 0;

	if (!c || !c->ctx)
		return ERR_NOT_OPEN;
	if (Objnr == 0 || Objnr > MODBUS_MAX_READ_REGISTERS)
		return ERR_OTHER;
	if (Mode == 1 && DriverFn == 16 && Objnr == 1 && e->single_write)
		DriverFn = 6;
	modbus_set_slave(c->ctx, e->station);
	modbus_set_response_timeout(c->ctx, e->timeout_ms / 1000, (e->timeout_ms % 1000) * 1000);
	for (int i = 0; i < Objnr; i++)
		regs[i] = (uint16_t)(p[2 * i] | p[2 * i + 1] << 8);

	for (int attempt = 0; attempt <= e->retries; attempt++) {
		wait_min_msg_time(e);
		errno = 0;
		if (Mode == 0 && DriverFn == 3)
			rc = modbus_read_registers(c->ctx, Address, Objnr, regs);
		else if (Mode == 0 && DriverFn == 4)
			rc = modbus_read_input_registers(c->ctx, Address, Objnr, regs);
		else if (Mode == 1 && DriverFn == 16)
			rc = modbus_write_registers(c->ctx, Address, Objnr, regs);
		else if (Mode == 1 && DriverFn == 6 && Objnr == 1)
			rc = modbus_write_register(c->ctx, Address, regs[0]);
		else
			return ERR_OTHER;
		err = errno;
		clock_gettime(CLOCK_MONOTONIC, &e->last);
		if (rc != -1)
			break;
		/* An exception reply is the relay's answer: it is not tried again. */
		if (err >= EMBXILFUN && err <= EMBXGTAR)
			break;
		modbus_flush(c->ctx);
	}
	if (rc == -1)
		return error_code(err);
	if (Mode == 0) {
		for (int i = 0; i < Objnr; i++) {
			p[2 * i] = (unsigned char)(regs[i] & 0xff);
			p[2 * i + 1] = (unsigned char)(regs[i] >> 8);
		}
	}
	return 0;
}
