-- Permissions of table [sequsrgrp]: the roles get no grants beyond their membership.
SELECT ''
