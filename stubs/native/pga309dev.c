/* Stands in for the PGA309 sensor chip at the end of the serial link that PgaReader
 * (ObladorPGASensor/src/PgaReader.cs) talks to. It opens a pty, links LINK_PATH to its
 * slave end (open that as the port) and answers PgaReader's protocol on the master end:
 *   55 01 n      select PGA register n (0..8)        55 04 lo hi  write the selected register
 *   55 10        read it: 55 10 lo hi                55 02 lo hi  set the EEPROM byte address
 *   55 08 lo hi  write the word at that address      55 20        read it: 55 20 lo hi
 * Every byte is echoed as it arrives (one-wire link), a read answer follows its echo.
 * State: a 240-byte EEPROM image (erased 0xFF, or IMAGE_FILE's bytes at the start) and the
 * registers: 1..6 hold what was last written, 0 (temperature ADC) holds TINDEX, 7 and 8 read 0.
 * The line must be set up as PgaReader's (4800 baud, 8 data bits, no parity, 2 stop bits);
 * bytes sent with other settings are taken for noise and dropped.
 * Usage: pga309dev LINK_PATH [-i IMAGE_FILE] [-t TINDEX] [-d DUMP_FILE]
 * (-d writes the image to DUMP_FILE after every EEPROM write.) */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define EEPROM_SIZE 240

static const char *link_path;
static const char *dump_path;
static unsigned char eeprom[EEPROM_SIZE];
static unsigned short regs[9];

static void on_signal(int sig)
{
    unlink(link_path);
    _exit(0);
}

static void dump(void)
{
    FILE *f;
    if (dump_path && (f = fopen(dump_path, "wb")))
    {
        fwrite(eeprom, 1, EEPROM_SIZE, f);
        fclose(f);
    }
}

static int line_ok(int slave)
{
    struct termios t;
    return tcgetattr(slave, &t) == 0 && cfgetospeed(&t) == B4800 && (t.c_cflag & CSIZE) == CS8
        && !(t.c_cflag & PARENB) && (t.c_cflag & CSTOPB);
}

/* Argument count of each command byte, -1 for an unknown command. */
static int arg_count(unsigned char cmd)
{
    switch (cmd)
    {
    case 0x01: return 1;
    case 0x02: case 0x04: case 0x08: return 2;
    case 0x10: case 0x20: return 0;
    }
    return -1;
}

int main(int argc, char **argv)
{
    const char *image_path = NULL;
    int opt;
    while ((opt = getopt(argc, argv, "i:t:d:")) != -1)
    {
        if (opt == 'i') image_path = optarg;
        else if (opt == 't') regs[0] = (unsigned short)strtoul(optarg, NULL, 0);
        else if (opt == 'd') dump_path = optarg;
        else return 2;
    }
    if (optind != argc - 1)
    {
        fprintf(stderr, "usage: %s LINK_PATH [-i IMAGE_FILE] [-t TINDEX] [-d DUMP_FILE]\n", argv[0]);
        return 2;
    }
    link_path = argv[optind];

    memset(eeprom, 0xFF, EEPROM_SIZE);
    if (image_path)
    {
        FILE *f = fopen(image_path, "rb");
        if (!f) { perror(image_path); return 1; }
        fread(eeprom, 1, EEPROM_SIZE, f);
        fclose(f);
    }
    dump();

    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) { perror("pty"); return 1; }
    const char *slave_name = ptsname(master);
    /* Kept open so the master never sees EIO while the program has its end closed. */
    int slave = open(slave_name, O_RDWR | O_NOCTTY);
    struct termios t;
    if (slave < 0 || tcgetattr(slave, &t)) { perror(slave_name); return 1; }
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);

    signal(SIGTERM, on_signal);
    signal(SIGINT, on_signal);
    unlink(link_path);
    if (symlink(slave_name, link_path)) { perror(link_path); return 1; }
    fprintf(stderr, "pga309dev: %s -> %s, PGA309 at 4800 8N2\n", link_path, slave_name);

    unsigned char in[256], out[512], cmd[4];
    int have = 0, need = 0, reg = 0;
    unsigned addr = 0;
    for (;;)
    {
        ssize_t n = read(master, in, sizeof in);
        if (n < 0 && errno == EINTR) continue;
        if (n <= 0) { perror("read"); unlink(link_path); return 1; }
        if (!line_ok(slave)) continue;
        int len = 0;
        for (ssize_t k = 0; k < n; k++)
        {
            unsigned char b = in[k];
            out[len++] = b;
            if (have == 0)
            {
                if (b == 0x55) cmd[have++] = b;
                continue;
            }
            if (have == 1)
            {
                need = arg_count(b);
                if (need < 0) { have = b == 0x55; continue; }
            }
            cmd[have++] = b;
            if (have < 2 + need) continue;
            have = 0;
            unsigned short value = cmd[2] | cmd[3] << 8;
            switch (cmd[1])
            {
            case 0x01:
                if (cmd[2] <= 8) reg = cmd[2];
                break;
            case 0x04:
                if (reg >= 1 && reg <= 6) regs[reg] = value;
                break;
            case 0x10:
                out[len++] = regs[reg] & 0xFF;
                out[len++] = regs[reg] >> 8;
                break;
            case 0x02:
                addr = value;
                break;
            case 0x08:
                if (addr + 1 < EEPROM_SIZE)
                {
                    eeprom[addr] = cmd[2];
                    eeprom[addr + 1] = cmd[3];
                    dump();
                }
                break;
            case 0x20:
                out[len++] = addr + 1 < EEPROM_SIZE ? eeprom[addr] : 0xFF;
                out[len++] = addr + 1 < EEPROM_SIZE ? eeprom[addr + 1] : 0xFF;
                break;
            }
        }
        if (write(master, out, len) != len) { perror("write"); unlink(link_path); return 1; }
    }
}
