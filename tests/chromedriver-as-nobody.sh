#!/bin/sh
# Chromium refuses to run as root; when the tests run as root, the driver (and the browser it
# starts) runs as the unprivileged user nobody instead.
exec setpriv --reuid=65534 --regid=65534 --clear-groups env HOME=/tmp /usr/bin/chromedriver "$@"
