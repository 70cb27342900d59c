#!/bin/bash
# Starts what the programs and tests talk to, where not done yet: a self-signed certificate for
# localhost that Mono trusts, Debian's rabbitmq-server with a TLS listener, and the stand-in
# access-control server (stubs/AccessServer) on https://localhost:8080.
# "stubs/setup.sh stop" stops what it started.
set -e
STUBS=$(cd "$(dirname "$0")" && pwd)
STATE=$STUBS/.run
REST_PORT=${REST_PORT:-8080}
MQ_TLS_PORT=${MQ_TLS_PORT:-5671}
# The service's soft-trigger listener and the WAVE stand-in serve https too.
EXTRA_HTTPS_PORTS=${EXTRA_HTTPS_PORTS:-"8088 7001"}

if [ "$1" = "stop" ]; then
    [ -f "$STATE/access-server.pid" ] && kill "$(cat "$STATE/access-server.pid")" 2>/dev/null || true
    rm -f "$STATE/access-server.pid"
    if [ -f "$STATE/rabbitmq.started" ]; then
        rabbitmqctl stop >/dev/null 2>&1 || true
        rm -f "$STATE/rabbitmq.started"
    fi
    exit 0
fi

mkdir -p "$STATE"
chmod 755 "$STATE"

# Certificate for localhost (Mono checks names, not IPs), trusted by Mono for this user. Mono's
# HttpListener can't load a key whose private numbers are shorter than their full length, so such
# a key is made again.
full_length_key() {
    openssl rsa -in "$1" -noout -text 2>/dev/null | awk '
        /^[a-zA-Z0-9]+:/ { name = $1; sub(":", "", name); next }
        { gsub(/[ :]/, ""); hex[name] = hex[name] $0 }
        END {
            for (n in hex) { v = hex[n]; sub(/^00/, "", v); len[n] = length(v) }
            exit !(len["privateExponent"] == 512 && len["exponent1"] == 256 && len["exponent2"] == 256 && len["coefficient"] == 256)
        }'
}
while [ ! -f "$STATE/cert.pem" ] || ! full_length_key "$STATE/key.pem"; do
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
        -addext "subjectAltName=DNS:localhost" -keyout "$STATE/key.pem" -out "$STATE/cert.pem" 2>/dev/null
    chmod 644 "$STATE/key.pem" "$STATE/cert.pem"
done
# The store names a certificate by its subject's hash, the same for every localhost certificate:
# the old entry goes first, or syncing a new certificate leaves none.
rm -f ~/.config/.mono/new-certs/Trust/"$(openssl x509 -subject_hash -noout -in "$STATE/cert.pem")".*
cert-sync --user "$STATE/cert.pem" >/dev/null

# Mono's HttpListener serves https on a port with <port>.cer and <port>.pvk beside it.
listener_cert() {
    mkdir -p ~/.config/.mono/httplistener
    openssl x509 -in "$STATE/cert.pem" -outform DER -out ~/.config/.mono/httplistener/$1.cer
    openssl rsa -in "$STATE/key.pem" -outform PVK -pvk-none -out ~/.config/.mono/httplistener/$1.pvk 2>/dev/null
}
listener_cert "$REST_PORT"
for port in $EXTRA_HTTPS_PORTS; do listener_cert "$port"; done

# The broker, with TLS on MQ_TLS_PORT (one started without that listener is restarted).
if rabbitmqctl -q status >/dev/null 2>&1 && ! (echo > /dev/tcp/127.0.0.1/$MQ_TLS_PORT) 2>/dev/null; then
    rabbitmqctl stop >/dev/null 2>&1 || true
fi
if ! rabbitmqctl -q status >/dev/null 2>&1; then
    cat > "$STATE/rabbitmq.conf" <<CONF
listeners.ssl.default = $MQ_TLS_PORT
ssl_options.cacertfile = $STATE/cert.pem
ssl_options.certfile = $STATE/cert.pem
ssl_options.keyfile = $STATE/key.pem
ssl_options.verify = verify_none
ssl_options.fail_if_no_peer_cert = false
CONF
    chmod 644 "$STATE/rabbitmq.conf"
    RABBITMQ_CONFIG_FILE=$STATE/rabbitmq.conf rabbitmq-server > "$STATE/rabbitmq.log" 2>&1 &
    for i in $(seq 60); do rabbitmqctl -q await_startup --timeout 60 >/dev/null 2>&1 && break; sleep 1; done
    touch "$STATE/rabbitmq.started"
fi

# The stand-in access-control server.
if [ ! -f "$STATE/access-server.pid" ] || ! kill -0 "$(cat "$STATE/access-server.pid")" 2>/dev/null; then
    (cd "$STUBS/AccessServer" && exec mono bin/AccessServer.exe "$REST_PORT" "$MQ_TLS_PORT" data.json) > "$STATE/access-server.log" 2>&1 &
    echo $! > "$STATE/access-server.pid"
    for i in $(seq 100); do
        kill -0 "$(cat "$STATE/access-server.pid")" || { cat "$STATE/access-server.log"; exit 1; }
        curl -sf "https://localhost:$REST_PORT/api/v1/server/status" --cacert "$STATE/cert.pem" >/dev/null && break
        sleep 0.3
    done
    curl -sf "https://localhost:$REST_PORT/api/v1/server/status" --cacert "$STATE/cert.pem" >/dev/null \
        || { echo "the access-control stand-in does not answer on https://localhost:$REST_PORT" >&2; exit 1; }
fi
