#!/bin/bash
# Serves the built site on http://127.0.0.1:${PORT:-8080}/ through nginx and Mono's FastCGI server
# (on 127.0.0.1:${FASTCGI_PORT:-9000}); stopping this script stops both.
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
sed -e "s|@RUN@|$run|g; s|@ROOT@|$here/src|; s|@PORT@|$port|; s|@FASTCGI_PORT@|$fastcgi_port|" \
    "$here/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 --applications=/:"$here/src" --socket=tcp:127.0.0.1:"$fastcgi_port" &
nginx -c "$run/nginx.conf" -g 'daemon off;' &
wait -n
