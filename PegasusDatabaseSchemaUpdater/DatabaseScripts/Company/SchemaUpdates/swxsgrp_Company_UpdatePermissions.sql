-- Permissions of table [swxsgrp]: the roles get no grants beyond their membership.
SELECT ''
