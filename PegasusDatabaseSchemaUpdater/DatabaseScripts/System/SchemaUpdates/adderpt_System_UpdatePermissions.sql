-- Permissions of table [adderpt]: the roles get no grants beyond their membership.
SELECT ''
