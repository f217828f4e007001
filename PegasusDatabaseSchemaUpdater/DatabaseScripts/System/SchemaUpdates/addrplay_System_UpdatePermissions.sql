-- Permissions of table [addrplay]: the roles get no grants beyond their membership.
SELECT ''
