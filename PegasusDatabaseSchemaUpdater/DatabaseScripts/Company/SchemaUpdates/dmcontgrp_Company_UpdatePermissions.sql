-- Permissions of table [dmcontgrp]: the roles get no grants beyond their membership.
SELECT ''
